/*
 * Keeps a project's settings in one in-memory Chilkat Xml tree loaded from a project file and
 * exposes them through static members. InitializeProjectParams must run first. It clears the
 * cached lists, loads the file, then fills the language pairs, external MT paths and theme codes
 * from child elements, and it may switch CommonPlugin.fileFormat. The child-based readers look up
 * the first child with a given tag and return an empty string or an empty list when it is missing.
 * Every setter replaces its child element in the tree and writes the whole tree back to the stored
 * path.
 */
using System;

using System.Collections.Generic;

using Chilkat;

namespace GALVEVEL
{
    static class ProjectSettings
    {
        /// <summary>
        /// Shared tree read and written by every other member; it is null until
        /// InitializeProjectParams runs, so that call is a precondition for all the others.
        /// </summary>
        static Xml project = null;

        public static string _projectPath = "";

        public static bool ProjectInitialized = false;

        public static List<string> ExternalMT = null;

        public static List<string> ThemeCodes = null;

        public static string ThemeCode = "";

        /// <summary>
        /// Set the project path and Initialize the project if the project exists
        /// </summary>
        public static bool InitializeProjectParams(string projectPath)
        {
            ThemeCode = "";
            ThemeCodes = null;
            ExternalMT = null;

            // A fresh empty tree replaces any previous project even when the file is missing, so
            // after a false return the readers find no children and give empty values; the path is
            // still stored for later saves.
            project = new Xml();
            _projectPath = projectPath;

            if (System.IO.File.Exists(projectPath) == false)
            {
                return false;
            }

            ProjectInitialized = project.LoadXmlFile(projectPath);
            if (ProjectInitialized == true) 
            {
                LoadLanguages();
                LoadExternalMT();
                LoadThemeCodes();

                // Only a docxml format is narrowed: when the root element's type attribute is
                // simplexml, the global format becomes simplexml, and any other format is left as
                // it is.
                if (CommonPlugin.fileFormat == "docxml" && GetProjectAttrValue("type") == "simplexml")
                {
                    CommonPlugin.fileFormat = "simplexml";
                }
            }
            return ProjectInitialized;
        }
        

        public static void LoadThemeCodes()
        {
            ThemeCodes = ProjectSettings.GetProjectParamValues("selectedThemes", "seletedTheme");
            ThemeCode = ProjectSettings.GetProjectParamValue("ProjectTheme");

            // The main ProjectTheme is appended only when it is nonempty and not already selected,
            // e.g. selected [A,B] with ProjectTheme C gives [A,B,C], while [A,C] stays unchanged.
            if (ThemeCode != "" && !ThemeCodes.Contains(ThemeCode))
            {
                ThemeCodes.Add(ThemeCode);
            }
        }
        public static void LoadLanguages()
        {
            string srcLang = ProjectSettings.GetProjectAttrValue("languages", "source");
            string destLang = ProjectSettings.GetProjectAttrValue("languages", "destination");

            LanguagePairs.Initialize(srcLang, destLang);
        }

        public static void SaveExternalMT(List<string> externalMT)
        {
            Xml srcNode = new Xml();
            srcNode.Tag = "external_mt";

            if (project.HasChildWithTag("external_mt") == true)
            {
                project.RemoveChild("external_mt");
            }

            for (int i = 0; i < externalMT.Count; i++)
            {
                Xml doc = new Xml();
                doc.Tag = "external_mt_file";
                doc.AddAttribute("path", externalMT[i]);

                srcNode.AddChildTree(doc);
            }

            // With an empty list no group is added back, so saving an empty list deletes the
            // stored element.
            if (externalMT.Count > 0) {
                project.AddChildTree(srcNode);
            }

            project.SaveXml(_projectPath);
            // The cache keeps the caller's list reference rather than a copy.
            ExternalMT = externalMT;
        }

        public static List<string> LoadExternalMT()
        {
            Xml srcNode = new Xml();
            srcNode.Tag = "external_mt";

            ExternalMT = new List<string>();

            if (project.HasChildWithTag("external_mt") == true)
            {
                srcNode = project.GetChildWithTag("external_mt");

                for (int i = 0; i < srcNode.NumChildrenHavingTag("external_mt_file"); i++)
                {
                    // Paths whose files no longer exist are left out of ExternalMT but stay in the
                    // tree until the next SaveExternalMT rewrites it.
                    if (System.IO.File.Exists(srcNode.GetNthChildWithTag("external_mt_file",i).GetAttrValue("path")))
                    {
                        ExternalMT.Add(srcNode.GetNthChildWithTag("external_mt_file", i).GetAttrValue("path"));
                    }
                }

            }
            return ExternalMT;
        }


        /// <summary>
        /// Returns the text content of the first child with this tag, or an empty string when there
        /// is none.
        /// </summary>
        public static string GetProjectParamValue(string param)
        {
            Xml srcNode = new Xml();
            srcNode.Tag = param;

            if (project.HasChildWithTag(param) == true)
            {
                srcNode = project.GetChildWithTag(param);
                return srcNode.Content;
            }

            
            return "";
        }

        public static string GetProjectAttrValue(string attr)
        {
            return project.GetAttrValue(attr);
        }
        
        /// <summary>
        /// Returns an attribute of the first child with tag param, e.g. languages/source, or an
        /// empty string when either the child or the attribute is missing.
        /// </summary>
        public static string GetProjectAttrValue(string param, string attr)
        {
            Xml srcNode = new Xml();
            srcNode.Tag = param;

            if (project.HasChildWithTag(param) == true)
            {
                srcNode = project.GetChildWithTag(param);
                if (srcNode.HasAttribute(attr) == true)
                {
                    return srcNode.GetAttrValue(attr);
                }
            }

            return "";
        }


        /// <summary>
        /// Replaces any existing element of this tag with a single new one and saves the file
        /// immediately.
        /// </summary>
        public static void SetProjectParamValue(string param, string value)
        {
            Xml srcNode = new Xml();

            if (project.HasChildWithTag(param) == true)
            {
                project.RemoveChild(param);
            }

            srcNode.Tag = param;
            srcNode.Content = value;
            project.AddChildTree(srcNode);
            
            project.SaveXml(_projectPath);
        }

        public static void SetProjectParamValues(string ParamGroupName,string ParamName, List<string> values)
        {
            Xml srcNode = new Xml();
            srcNode.Tag = ParamGroupName;

            if (project.HasChildWithTag(ParamGroupName) == true)
            {
                project.RemoveChild(ParamGroupName);
            }
            // Each value becomes the value attribute of its own ParamName child, e.g. values [A,B]
            // give two children; an empty list leaves the group removed.
            for (int i = 0; i < values.Count; i++) {
                Xml doc = new Xml();
                doc.Tag = ParamName;
                doc.AddAttribute("value", values[i]);

                srcNode.AddChildTree(doc);
            }
            if (values.Count > 0) {
                project.AddChildTree(srcNode);
            }

            project.SaveXml(_projectPath);
        }

        
        /// <summary>
        /// Returns a new list of value attributes in document order, empty when the group is
        /// missing; LoadThemeCodes reads the tag seletedTheme, so writers must use that same
        /// spelling.
        /// </summary>
        public static List<string> GetProjectParamValues(string ParamGroupName,string ParamName)
        {
            Xml srcNode = new Xml();
            srcNode.Tag = ParamGroupName;

            List<string> values = new List<string>();
            if (project.HasChildWithTag(ParamGroupName) == true)
            {   
                srcNode = project.GetChildWithTag(ParamGroupName);

                for (int i = 0; i < srcNode.NumChildrenHavingTag(ParamName); i++)
                {
                    values.Add(srcNode.GetNthChildWithTag(ParamName,i).GetAttrValue("value"));
                }

            }
            return values;
        }
    }
}
