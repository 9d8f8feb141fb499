/*
 * Minimal IRibbonControl made from a context object and an id, so code can hand a control object
 * to callbacks that expect one.
 */
using System;
using Microsoft.Office.Core;

namespace JalmeRa.BaseAddin
{
    

    class IRibbonControlImpl : IRibbonControl
    {
        private Object _сontext;
        private String _id;

        internal IRibbonControlImpl(Object сontext, String id)
        {
            _сontext = сontext;
            _id = id;
        }

        public Object Context
        {
            get { return _сontext; }
        }

        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Tag returns the same value as Id.
        /// </summary>
        public string Tag
        {
            get { return _id; }
        }
    }
}
