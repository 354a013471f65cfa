/*
 * Lets tests host library controls in a shown Form, read demo-data.xml through an AccessWebClient,
 * and write saved filter settings. It also reaches non-public fields and handlers by reflection,
 * finds child controls by name, and answers modal dialogs from a timer. Tests in this assembly run
 * one at a time, as the attribute below sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AccessWeb;
using CCS2012;
using CCS2012.FilterFile;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CCS2012.Tests
{
    /// <summary>
    /// Hosts the library's controls as a program does, and answers the modal dialogs they open.
    /// </summary>
    static class TestHelper
    {
        public static AccessWebClient DemoServer()
        {
            return new AccessWebClient(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo-data.xml"));
        }

        /// <summary>
        /// Serializes the items as a FormFilter's LstItem to FilterFile/&lt;formName&gt;.json under
        /// the base directory, creating the folder if needed and overwriting any earlier file.
        /// </summary>
        public static void WriteSettings(string formName, params FilterItem[] items)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilterFile");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, formName + ".json"), JsonConvert.SerializeObject(new FormFilter { LstItem = items.ToList() }));
        }

        public static Form Host(string formName, Control control)
        {
            Form form = new Form { Name = formName, Width = 800, Height = 600 };
            form.Controls.Add(control);
            form.Show();
            // Processes pending window messages so the control is shown and laid out before the
            // test uses it.
            Application.DoEvents();
            return form;
        }

        /// <summary>Runs open, and answers the dialog of type T that it opens, from a timer running in the modal loop.</summary>
        public static void AnswerDialog<T>(Action open, Action<T> answer) where T : Form
        {
            // Holds an exception from answer inside the tick, so it is rethrown on the caller
            // after open returns instead of escaping inside the message loop.
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Until a visible T is open, each tick returns and polling continues every 50 ms.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Stopping first keeps later ticks from answering the same or another dialog.
                timer.Stop();
                try { answer(form); }
                catch (Exception ex) { failure = ex; }
                finally { if (form.Visible) form.Close(); }
            };
            timer.Start();
            open();
            timer.Dispose();
            // Capture keeps the original stack trace of the failure.
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static T Field<T>(object o, string name)
        {
            // Walks the base types, since GetField with these flags does not return private fields
            // declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls an event handler of the control, as its click does.</summary>
        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        public static T Box<T>(Control panel, string name) where T : Control
        {
            // Searches all descendants and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)panel.Controls.Find(name, true)[0];
        }
    }
}
