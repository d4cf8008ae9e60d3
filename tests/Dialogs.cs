using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes and dialogs) that the code under test opens, as a
    /// user would: each one is recorded by its text and handed to the next answer, which fills it
    /// in and returns how it closes.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 20 };
        readonly Queue<Func<Form, DialogResult>> answers;
        readonly HashSet<Form> handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        Dialogs(IEnumerable<Func<Form, DialogResult>> answers)
        {
            this.answers = new Queue<Func<Form, DialogResult>>(answers);
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        /// <summary>Answers the coming windows in order; any beyond the list are answered OK.</summary>
        public static Dialogs Answer(params Func<Form, DialogResult>[] answers)
        {
            return new Dialogs(answers);
        }

        public static Dialogs Answer(params DialogResult[] answers)
        {
            return new Dialogs(answers.Select(a => (Func<Form, DialogResult>)(f => a)));
        }

        void Tick()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
            {
                handled.Add(form);
                Seen.Add(Text(form));
                Func<Form, DialogResult> answer = answers.Count > 0 ? answers.Dequeue() : f => DialogResult.OK;
                // Answered from the message loop, so that a dialog the answer opens is answered too.
                form.BeginInvoke(new Action(() =>
                {
                    DialogResult result = answer(form);
                    if (result != DialogResult.None && !form.IsDisposed && form.Visible) form.DialogResult = result;
                }));
            }
        }

        /// <summary>A message box's message, or a dialog's title.</summary>
        static string Text(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return message != null ? (string)message.GetValue(form) : form.Text;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
