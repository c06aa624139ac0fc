/*
 * Test helpers that drive the program's WinForms screens and its databases. Ui.Run executes an
 * action while a timer watches Application.OpenForms, recording and dismissing alerts and passing
 * other new forms to a callback. Ui.Start uses Run to invoke the program's private Main with
 * command-line arguments, and the reflection and control-search helpers reach into the forms that
 * appear. Db sends parameterized SQL over the connection strings the program itself holds.
 * Register combines both: it runs registration from Main, then reads back the new visit id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorveto._6.BasicClass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorveto.Tests
{
    /// <summary>Runs the program's screens and closes the alerts and dialogs that a path opens.</summary>
    static class Ui
    {
        /// <summary>
        /// Runs action; each alert that opens meanwhile is recorded ("title:text") and closed, and
        /// each other new form is handed to onForm, which closes it.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> onForm = null)
        {
            List<string> alerts = new List<string>();
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            HashSet<Form> handled = new HashSet<Form>();
            // This is the Windows Forms timer, which ticks on this thread only while a message
            // loop runs inside action, such as a modal dialog or Application.Run.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Forms open before Run are skipped, and so is any form already handled. A form
                // not yet visible is picked up on a later tick. The list is copied first because
                // closing a form removes it from OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible && !handled.Contains(f)).ToList())
                {
                    handled.Add(form);
                    if (form is Lorveto._6.公共窗体.Alert || form is Lorveto._6.公共窗体.alert_OkButton)
                    {
                        // The recorded text is the form's title, a colon, then the first Label's
                        // text.
                        alerts.Add(form.Text + ":" + form.Controls.OfType<Label>().First().Text);
                        Button ok = form.Controls.OfType<Button>().FirstOrDefault();
                        if (ok != null) ok.PerformClick(); else form.Close();
                    }
                    else if (onForm != null)
                    {
                        onForm(form);
                    }
                }
            };
            timer.Start();
            // finally stops and disposes the timer even when action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return alerts;
        }

        /// <summary>Starts the program as Lorveto.6.exe args.</summary>
        public static List<string> Start(Action<Form> onForm, params string[] args)
        {
            MethodInfo main = typeof(Lorveto._6.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // MethodInfo.Invoke wraps anything Main throws in a TargetInvocationException.
            return Run(() => main.Invoke(null, new object[] { args }), onForm);
        }

        public static T Field<T>(object owner, string name)
        {
            // Only non-public instance fields declared on the owner's runtime type are found. A
            // missing name leaves GetField null, so GetValue throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>The text that a report viewer shows.</summary>
        public static string Report(Control viewer)
        {
            return viewer.Controls.OfType<TextBox>().First().Text;
        }

        public static Button Button(Form form, string textStart)
        {
            return form.Controls.OfType<Button>().First(b => b.Text.StartsWith(textStart));
        }
    }

    /// <summary>Reads and sets up the databases on the SQL Server stand-in, with parameters.</summary>
    static class Db
    {
        public static string Main { get { return BasicVar.P_DatabaseConnectionString; } }
        public static string Lis { get { return LISLib.LISDB.Connectionstring; } }
        public static string LisOut { get { return LISLib.LISDB.ConnectionString_Out; } }

        public static DataTable Query(string connection, string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter(Command(connection, sql, values)))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public static void Execute(string connection, string sql, params object[] values)
        {
            using (SqlCommand command = Command(connection, sql, values))
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        static SqlCommand Command(string connection, string sql, object[] values)
        {
            SqlCommand command = new SqlCommand(sql, new SqlConnection(connection));
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position as @p0, @p1 and so on, and a null value is sent as SQL
                // NULL.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>Registers a walk-in's first visit from the start; the guide sheet is closed unprinted. Returns the visit id.</summary>
        public static string Register(string name, string groups)
        {
            // Every non-alert form that opens gets its "不打印" button clicked.
            Ui.Start(f => Ui.Button(f, "不打印").PerformClick(), "admin", "123", "InputSufferer", name, "男", "1980", groups);
            // Rows[0] throws when registration wrote no visit row under this name.
            return Query(Main, "select _Myid from _sufferer_times where _name=@p0", name).Rows[0][0].ToString();
        }
    }
}
