/*
 * Starts the Silverlight application with MainPage as its root visual and, when no debugger is
 * attached, reports unhandled exceptions by throwing a JavaScript Error in the host page built
 * from the message and stack trace.
 */
using System;
using System.Windows;
using System.Windows.Browser;

namespace ExpandingTreeBug {
    public partial class App : Application {
        public App() {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            this.InitializeComponent();
        }
        private void Application_Startup(object sender, StartupEventArgs e) {
            this.RootVisual = new MainPage();
        }
        private void Application_Exit(object sender, EventArgs e) {
        }
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
            if (!System.Diagnostics.Debugger.IsAttached) {
                e.Handled = true;
                // Setting Handled keeps the exception from ending the application, and the report
                // is queued to the dispatcher instead of running inside the handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
            try {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first so the later \n escapes stay single, and double
                // quotes become apostrophes so the text cannot close the script string.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception) {
            }
        }
    }
}
