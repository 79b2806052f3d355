using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under mono shares one display connection among threads: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JobManager.Tests
{
    /// <summary>
    /// Closes every modal dialog (message boxes included) that the code under test opens on this
    /// thread, and records its text, so that a test never hangs on a message box.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        public List<string> Texts { get; } = new List<string>();

        /// <summary>The button the dialogs are closed with (Cancel unless a test answers OK).</summary>
        public DialogResult Answer { get; set; } = DialogResult.Cancel;

        /// <summary>Run on each dialog before it is closed, e.g. to change its controls.</summary>
        public Action<Form> BeforeClose { get; set; }

        public DialogCloser()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new List<Form>(EnumerateForms()))
                {
                    if (!form.Modal) continue;
                    BeforeClose?.Invoke(form);
                    FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Texts.Add(form.Text + ": " + (field?.GetValue(form) as string ?? ""));
                    form.DialogResult = Answer;
                    form.Close();
                }
            };
            timer.Start();
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        public string AllText => string.Join("\n", Texts);

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
