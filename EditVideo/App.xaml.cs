/*
 * Starts the application with MainPage as its root visual. When no debugger is attached, it turns
 * unhandled exceptions into JavaScript errors raised in the hosting page.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

namespace EditVideo
{
    public class App : Application
    {
        private bool _contentLoaded;

        public App()
        {
        	this.Startup += this.Application_Startup;
        	this.Exit += this.Application_Exit;
        	this.UnhandledException += this.Application_UnhandledException;
        	this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception stays unhandled so the debugger can catch
            // it.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // The report is queued on the dispatcher instead of sent inside the handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are escaped first so the \n sequences added later are not doubled,
                // and \r\n comes before the lone breaks so "a\r\nb" becomes a\nb, not a\n\nb.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

                // Any failure in building or evaluating this script is swallowed by the empty
                // catch.
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/EditVideo;component/App.xaml", System.UriKind.Relative));
        }
    }
}
