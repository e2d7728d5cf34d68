using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sollemex.UILib;
using Sollemex.Utils;
using Xunit;

namespace Sollemex.Tests
{
    /// <summary>Drives WinForms dialogs on an STA thread; modal ones through a timer in their own loop.</summary>
    internal static class UILibDrive
    {
        public static void Sta(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "UI test timed out");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Ctl<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, "control " + name);
            return (T)found[0];
        }

        public static void Click(Control root, string name) { Ctl<Button>(root, name).PerformClick(); }

        public static void Tool(Control root, string itemName)
        {
            foreach (Control c in root.Controls)
            {
                ToolStrip ts = c as ToolStrip;
                if (ts != null && ts.Items[itemName] != null) { ts.Items[itemName].PerformClick(); return; }
                if (c.HasChildren && ToolFind(c, itemName)) { Tool(c, itemName); return; }
            }
            Assert.True(false, "tool item " + itemName);
        }

        static bool ToolFind(Control root, string itemName)
        {
            foreach (Control c in root.Controls)
            {
                ToolStrip ts = c as ToolStrip;
                if ((ts != null && ts.Items[itemName] != null) || (c.HasChildren && ToolFind(c, itemName))) return true;
            }
            return false;
        }

        public static string Status(Form f) { return Ctl<Label>(f, "lbStatusMessage").Text; }

        /// <summary>Runs trigger; the modal form it opens is handed to drive (which must close it).</summary>
        public static void Modal(Action trigger, Action<Form> drive)
        {
            Exception error = null;
            bool driven = false;
            int ticks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form modal = null;
                foreach (Form f in Application.OpenForms) if (f.Visible && f.Modal) modal = f;
                if (modal == null) return;
                if (++ticks < 2) return;
                timer.Stop();
                driven = true;
                try { drive(modal); }
                catch (Exception ex) { error = ex; modal.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            trigger();
            timer.Stop();
            timer.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(driven, "no modal dialog opened");
        }

        public static void Ok(Form f) { Click(f, "btOK"); }
    }

    public class UILibDialogTests
    {
        [Fact]
        public void ProbeFileDialog()
        {
            UILibDrive.Sta(() =>
            {
                UILibDrive.Modal(() => { using (SaveFileDialog d = new SaveFileDialog()) { d.FileName = "/tmp/x.png"; d.ShowDialog(); } }, f =>
                {
                    Console.WriteLine("FORM " + f.GetType().FullName + " accept=" + (f.AcceptButton == null ? "null" : ((Control)f.AcceptButton).Text));
                    foreach (Control c in f.Controls) Console.WriteLine("  " + c.GetType().Name + " " + c.Name + " '" + c.Text + "'");
                    f.DialogResult = DialogResult.Cancel;
                });
            });
        }
    }
}
