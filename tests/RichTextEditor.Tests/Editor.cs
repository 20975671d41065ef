/*
 * Runs the whole program in-process for a test. Run starts two timers and then invokes the entry
 * point, whose message loop makes them tick. The start timer ticks once: it passes the single open
 * frmMain to the test body, keeps any exception, and closes the window so the entry point returns.
 * The closer timer keeps closing message boxes and recording their text. Afterwards the kept
 * failure is rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RichTextEditor.Tests
{
    /// <summary>
    /// Starts the editor through Program.Main from a working folder, with a user folder of its own,
    /// and closes each message box the program shows, keeping its text.
    /// </summary>
    public class Editor
    {
        public readonly List<string> Messages = new List<string>();

        public Editor()
        {
            // On Unix, ApplicationData follows XDG_CONFIG_HOME, so each Editor gets an empty user
            // folder and user words never leak between tests.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        public void Run(Action<frmMain> body)
        {
            Exception failure = null;
            // These timers tick on the UI thread only once the entry point's message loop runs.
            Timer start = new Timer();
            Timer closer = new Timer();
            start.Tick += delegate
            {
                start.Stop();
                frmMain main = Application.OpenForms.OfType<frmMain>().Single();
                try
                {
                    body(main);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                // Closing the main form ends the message loop even when the body failed.
                main.Close();
            };
            closer.Tick += delegate
            {
                // ToList copies the matches first, because closing a box changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)Field(box, "msgbox_text"));
                    box.Close();
                }
            };
            start.Start();
            closer.Start();
            try
            {
                typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            }
            catch (TargetInvocationException ex)
            {
                // A failure from the body wins over one thrown by the entry point.
                failure = failure ?? ex.InnerException;
            }
            start.Dispose();
            closer.Dispose();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// A missing field name makes GetField return null, and GetValue then throws.
        /// </summary>
        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }
    }
}
