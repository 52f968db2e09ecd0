using System;
using System.Linq;
using System.Windows.Forms;

namespace ObmeVex.Tests
{
    /// <summary>
    /// Drives forms as a user would: waits for a dialog to show, finds controls by name, clicks.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs act on the first visible form of type T once it shows (from inside the modal loop
        /// of whoever shows it).
        /// </summary>
        public static void OnShown<T>(Action<T> act) where T : Form
        {
            OnShown(f => f is T, f => act((T)f));
        }

        public static void OnShown(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }
    }
}
