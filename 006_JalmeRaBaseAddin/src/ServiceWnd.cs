/*
 * Hosts a window that passes messages and idle ticks to an application counter COM object. Create
 * must run first: it forces the window handle into existence, initializes the counter with the
 * client name and that handle, and starts a one second timer. WndProc then forwards the counter's
 * service message to it, and each timer tick calls IdleWork. Both stop once an access denied error
 * has set bIsDisabled, which nothing clears. Destroy drops the counter and disposes the timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Summary description for ServiceWnd.
	/// </summary>
	public class ServiceWnd : System.Windows.Forms.UserControl
	{
        #region Counter

        private ABOUTLib.IPromtAppCounter spAppCounter;
        private System.Timers.Timer timer;
        /// <summary>
        /// Window handle as an int, given to the counter at initialization and on every later call.
        /// </summary>
        private int hWnd;
        /// <summary>
        /// Set on the first access denied failure; from then on, messages and timer ticks are no
        /// longer passed to the counter.
        /// </summary>
        private bool bIsDisabled;

        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ServiceWnd()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        
        #region Counter


        public bool IsDisabled
        {
            get
            {
                return bIsDisabled;
            }
        }

        public bool Create(string Client)
        {

            try
            {
                // CreateControl makes the window handle so that Handle below is valid; if the
                // control is not created, the counter is never set up.
                CreateControl();
                if (!Created)
                    return false;


                spAppCounter = new ABOUTLib.PromtAppCounterClass();
                hWnd = Handle.ToInt32();
                spAppCounter.Initialize(Client, hWnd, 0, null);

                // System.Timers.Timer raises Elapsed every 1000 ms on a thread pool thread, not on
                // the UI thread.
                timer = new System.Timers.Timer(1000);
                timer.Enabled = true;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                
                return true;
            }
            catch { }

            // Any exception during setup ends here and leaves the counter null, so WndProc and the
            // timer skip it.
            spAppCounter = null;
            return false;
        }

        protected override void WndProc(ref Message m)
        {
            if (!bIsDisabled)
            {
                // Only the message number the counter reports as its own is forwarded; every
                // message, forwarded or not, still reaches base.WndProc.
                if (null != spAppCounter && spAppCounter.ServiceMessageID == m.Msg)
                {
                    try
                    {
                        spAppCounter.ProcessMessage(hWnd, m.WParam.ToInt32(), m.LParam.ToInt32(), 1);
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        // This is the E_ACCESSDENIED HRESULT; COM errors with any other code are
                        // caught and ignored without disabling.
                        const int E_ACCESSDENIED = unchecked((int)0x80070005);
                        if (E_ACCESSDENIED == e.ErrorCode)
                        {
                            bIsDisabled = true;
                            try
                            {
                                Addin.TheAddin.OnDisable(spAppCounter.ErrorString);
                            }
                            catch { }
                        }
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        // Access denied can also arrive as this managed exception, so it is
                        // handled the same way: disable, then tell the addin and pass the
                        // counter's error text.
                        bIsDisabled = true;
                        try
                        {
                            Addin.TheAddin.OnDisable(spAppCounter.ErrorString);
                        }
                        catch { }
                    }
                }
            }


            base.WndProc(ref m);
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (bIsDisabled)
                return;
            try
            {
                if (null != spAppCounter)
                {
                    spAppCounter.IdleWork(hWnd);
                }
            }
            catch { }
    
        }
        public void Destroy()
        {
            // Once the counter is null, WndProc and later timer ticks skip it; the window handle
            // itself is left as it is.
            spAppCounter = null;
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }


        }
        #endregion
        
        #region  Control and component construction Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// ServiceWnd
			// 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion

		#endregion

        
    }




}
