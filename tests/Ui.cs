using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObmeVex.Tests
{
    /// <summary>
    /// Drives forms as a user would: waits for a dialog to show, finds controls by name, clicks,
    /// answers message boxes.
    /// </summary>
    public static class Ui
    {
        private static Exception _failure;

        /// <summary>
        /// Runs act on the first visible form of type T once it shows (from inside the modal loop
        /// of whoever shows it). A failure in act closes the form and is thrown by Run. Stopping the
        /// timer returned stops the wait for a dialog that need not show.
        /// </summary>
        public static Timer OnShown<T>(Action<T> act) where T : Form
        {
            return OnShown(f => f is T, f => act((T)f));
        }

        public static Timer OnShown(Func<Form, bool> match, Action<Form> act)
        {
            int ticks = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null && ++ticks < 200) return;
                timer.Stop();
                timer.Dispose();
                if (form == null)
                {
                    _failure = _failure ?? new TimeoutException("The expected dialog did not show.");
                    return;
                }
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    _failure = _failure ?? ex;
                    form.Hide();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next message box with the button for answer and hands its text to seen.
        /// </summary>
        public static Timer OnMessage(DialogResult answer, Action<string> seen)
        {
            return OnShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                seen((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer.ToString()).PerformClick();
            });
        }

        /// <summary>
        /// Does what a user does to open a dialog, then throws what went wrong inside it.
        /// </summary>
        public static void Run(Action open)
        {
            _failure = null;
            open();
            Application.DoEvents();
            if (_failure != null) throw new Exception("In a dialog: " + _failure.Message, _failure);
        }

        /// <summary>
        /// Types a path into the next open or save file dialog and confirms it.
        /// </summary>
        public static void OnFileDialog(string path, int filterIndex = 0)
        {
            OnShown(f => f.GetType().Name == "DialogForm", f =>
            {
                if (filterIndex > 0) All(f).OfType<ComboBox>().First(c => c.Items.Cast<object>().Any(i => i.ToString().Contains("(*."))).SelectedIndex = filterIndex;
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Items.Cast<object>().Any(i => i.ToString().Contains("(*."))).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            foreach (Control control in root.Controls)
            {
                yield return control;
                foreach (Control child in All(control)) yield return child;
            }
        }

        /// <summary>
        /// Clicks an item of a control's context menu, as the menu does.
        /// </summary>
        public static void ClickMenu(Control owner, string name)
        {
            ToolStripItem item = owner.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Name == name);
            typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A double click on a control, as the user makes it.
        /// </summary>
        public static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Whether the control itself is enabled, whatever Mono's modal loops left its form as.
        /// </summary>
        public static bool IsEnabled(Control control)
        {
            FieldInfo own = typeof(Control).GetField("is_enabled", BindingFlags.NonPublic | BindingFlags.Instance);
            return own == null ? control.Enabled : (bool)own.GetValue(control);
        }

        /// <summary>
        /// Clicks a button that is enabled itself.
        /// </summary>
        public static void Click(Control root, string name)
        {
            Button button = Find<Button>(root, name);
            if (IsEnabled(button))
            {
                typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
            }
        }
    }
}
