using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts MariaDB with a test database (stubs/mariadb/start.sh) and points the settings at it;
/// answers the message boxes and drives the dialogs a test opens.
/// </summary>
public static class TestSupport
{
    public static readonly string Root = FindRoot();
    /// <summary>Texts of the message boxes shown since the last Clear.</summary>
    public static readonly List<string> Messages = new List<string>();
    public static DialogResult Answer = DialogResult.OK;
    private static readonly List<Func<Form, bool>> handlers = new List<Func<Form, bool>>();
    [ThreadStatic] private static Timer timer;

    static TestSupport()
    {
        var start = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "stubs/mariadb/start.sh") + "\"") { UseShellExecute = false };
        start.EnvironmentVariables["PELRATO_DB_NAME"] = "pelrato_test";
        using (var process = Process.Start(start)) process.WaitForExit();
        DbHelper.SaveSettings("127.0.0.1", "3307", "pelrato_test", "pelrato", "pelrato");
    }

    private static string FindRoot()
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>Logs in as admin the way FrmLogin does and clears what earlier tests left.</summary>
    public static void LoginAsAdmin()
    {
        Clear();
        var crypto = new CyraTia.Option.Crypto(CyraTia.Option.Crypto.SymmProvEnum.Rijndael);
        var user = new UserLogic().checkLogin("admin", crypto.Encrypting("admin", crypto.KEY_CRYPTO));
        GlobalVariable.LoginID = Convert.ToInt32(user.Rows[0]["ID"]);
        GlobalVariable.UserName = "admin";
        GlobalVariable.UnitCode = GlobalVariable.UnitCodeForAsset = user.Rows[0]["UnitCode"].ToString();
        GlobalVariable.Permission = new UserLogic().getPermission(Convert.ToInt32(user.Rows[0]["RoleID"]));
    }

    public static void Clear()
    {
        Messages.Clear();
        handlers.Clear();
        Answer = DialogResult.OK;
        if (timer == null)
        {
            timer = new Timer { Interval = 50 };
            timer.Tick += Tick;
            timer.Start();
        }
    }

    /// <summary>When a form of type T opens, runs handle on it once (e.g. fill the fields and save).</summary>
    public static void OnDialog<T>(Action<T> handle) where T : Form
    {
        handlers.Add(f =>
        {
            if (!(f is T form) || !form.Visible) return false;
            form.BeginInvoke(new Action(() => handle(form)));
            return true;
        });
    }

    private static void Tick(object sender, EventArgs e)
    {
        foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(form));
                form.DialogResult = Answer;
                continue;
            }
            var handler = handlers.FirstOrDefault(h => h(form));
            if (handler != null) handlers.Remove(handler);
        }
    }

    /// <summary>Starts a stand-in (python3 with these arguments, {0} the port) on a free port; waits until it listens.</summary>
    public static Process StartStandIn(string arguments, out int port)
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var process = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format(arguments, port)) { UseShellExecute = false });
        for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
            try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); break; } catch (System.Net.Sockets.SocketException) { }
        return process;
    }

    /// <summary>Shows a control or form in a host window so that its Load runs.</summary>
    public static Form Show(Control control)
    {
        var host = control as Form ?? new Form { Width = 1000, Height = 600 };
        if (host != control)
        {
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
        }
        host.Show();
        System.Windows.Forms.Application.DoEvents();
        return host;
    }

    /// <summary>Calls a non-public method of the program's code (a button handler, say).</summary>
    public static object Call(object target, string method, params object[] args)
    {
        var info = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        return info.Invoke(target, args);
    }

    public static T Field<T>(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (field != null) return (T)field.GetValue(target);
        }
        throw new MissingFieldException(name);
    }
}
