/*
 * These tests drive the settings, backup and restore forms as a user would: they find controls by
 * name, type into them and click buttons, while TestSupport shows each form, records the messages
 * it displays and supplies the answer to its prompts. The tests cover four things: that saved
 * connection settings are used by the next connection, that a backup followed by a restore brings
 * back a deleted row, that a file which is not a backup fails to restore, and that the help PDF
 * sits beside the program.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.FormSystem;
using Xunit;

/// <summary>Connection settings, backup, restore and the help document.</summary>
public class SystemTests
{
    private static void Set(Form form, string name, string text)
    {
        // Find searches nested containers too, and indexing [0] throws if no control has that
        // name.
        form.Controls.Find(name, true)[0].Text = text;
    }

    private static void Click(Form form, string name)
    {
        ((Button)form.Controls.Find(name, true)[0]).PerformClick();
    }

    [Fact]
    public void ConfigSavedIsUsedByNextConnection()
    {
        TestSupport.Clear();
        // The values are in SettingKeys order: index 1 is the port and index 2 the database, as
        // the checks below show.
        var old = DbHelper.SettingKeys.Select(DbHelper.GetSetting).ToArray();
        try
        {
            // A second database, made by the stand-in's root (no password from 127.0.0.1).
            DbHelper.SaveSettings(old[0], old[1], "", "root", "");
            DbHelper.Execute("CREATE DATABASE IF NOT EXISTS pelrato_cfg; GRANT ALL ON pelrato_cfg.* TO 'pelrato'@'%';" +
                " CREATE OR REPLACE TABLE pelrato_cfg.Marker (Name VARCHAR(20)); INSERT INTO pelrato_cfg.Marker VALUES ('cfg')");
            DbHelper.SaveSettings(old[0], old[1], old[2], old[3], old[4]);
            using (var form = new FrmConfigRemote())
            {
                TestSupport.Show(form);
                Assert.Equal(old[2], form.Controls.Find("txtSetting2", true)[0].Text);
                // A non-numeric port must be rejected, leaving the stored Port unchanged and
                // adding the first expected message.
                Set(form, "txtSetting1", "abc");
                Click(form, "btnSave");
                Assert.Equal(old[1], DbHelper.GetSetting("Port"));
                Set(form, "txtSetting1", old[1]);
                Set(form, "txtSetting2", "pelrato_cfg");
                Click(form, "btnSave");
            }
            Assert.Contains("Database=pelrato_cfg", DbHelper.ConnectionString);
            // The query names no database, so it finds Marker only if the new connection opened
            // pelrato_cfg.
            Assert.Equal("cfg", DbHelper.Query("SELECT Name FROM Marker").Rows[0][0]);
            Assert.Equal(new[] { "Cổng phải là một số", "Đã lưu cấu hình kết nối" }, TestSupport.Messages);
        }
        finally { DbHelper.SaveSettings(old[0], old[1], old[2], old[3], old[4]); }
    }

    private static void RunDialog(Form form, string file, string button)
    {
        // RunDialog owns the form and disposes it even if the click throws.
        using (form)
        {
            TestSupport.Show(form);
            Set(form, "txtFile", file);
            Click(form, button);
        }
    }

    [Fact]
    public void BackupRestoredBringsBackDeletedRow()
    {
        TestSupport.Clear();
        // Yes is the reply TestSupport gives to the forms' prompts, so the backup and restore go
        // ahead.
        TestSupport.Answer = DialogResult.Yes;
        var id = DbHelper.Insert("INSERT INTO CustomerGroup (GroupName, UserID) VALUES (@Name, 1)", "@Name", "Nhóm sao lưu");
        var file = Path.GetTempFileName();
        RunDialog(new FrmXtraBackUpData(), file, "btnOK");
        // The row is deleted after the backup, so only the restore can bring it back.
        DbHelper.Execute("DELETE FROM CustomerGroup WHERE GroupID = @ID", "@ID", id);
        RunDialog(new FrmXtraRestoreData(), file, "btnOK");
        Assert.Equal("Nhóm sao lưu", DbHelper.Query("SELECT GroupName FROM CustomerGroup WHERE GroupID = @ID", "@ID", id).Rows[0][0]);
        Assert.Equal("Sao lưu dữ liệu thành công", TestSupport.Messages[0]);
        Assert.Equal("Phục hồi dữ liệu thành công", TestSupport.Messages.Last());
        File.Delete(file);
    }

    [Fact]
    public void NonDumpFileFailsToRestore()
    {
        TestSupport.Clear();
        TestSupport.Answer = DialogResult.Yes;
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "không phải tệp sao lưu");
        // Calling restore directly throws, but the form reports the failure as a message instead.
        Assert.ThrowsAny<Exception>(() => new BackupLogic().restore(file));
        RunDialog(new FrmXtraRestoreData(), file, "btnOK");
        Assert.StartsWith("Phục hồi dữ liệu không thành công", TestSupport.Messages.Last());
        File.Delete(file);
    }

    [Fact]
    public void HelpPathResolvesToShippedFile()
    {
        // Main opens "Instruction\Instruction.pdf" relative to the program's folder.
        var path = "Instruction\\Instruction.pdf".Replace('\\', Path.DirectorySeparatorChar);
        // The separator swap lets the same relative path resolve on any OS.
        var dir = Path.GetDirectoryName(typeof(PelraTo.Application.WindowsForm.Main).Assembly.Location);
        Assert.True(File.Exists(Path.Combine(dir, path)));
    }
}
