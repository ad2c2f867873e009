using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Main;
using Xunit;
using DJ_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type;
using Unit = IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    [Collection("Machine")]
    public class SaveLoadTests
    {
        [Fact]
        public void AnEditIsSavedByItselfAndReadBackAfterARestart()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move, DJ_Type.Line, DJ_Type.Dot);
                // The timer is stopped and shortened so the edit restarts it and it fires within
                // 10 ms.
                host.Edit.autoSaveTimer.Stop();
                host.Edit.autoSaveTimer.Interval = 10;
                // An edit restarts the auto-save; when it fires the program is written.
                host.Select(host.Steps[2]);
                // Steps[0] is INIT, so Steps[2] is the Line, and deleting it leaves INIT,Move,Dot.
                host.Click(host.Edit.deleteToolStripMenuItem);
                DateTime end = DateTime.Now.AddSeconds(5);
                // Pumps messages until the timer is no longer enabled, or for at most 5 s. On
                // timeout the test fails at the assertion instead of hanging.
                while (host.Edit.autoSaveTimer.Enabled && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                host.Open();
                Assert.Equal("INIT,Move,Dot", host.Program);
            }
        }

        [Fact]
        public void SlotSwitchKeepsTheSlotsApart()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move);
                host.Edit.Write_db();
                // Slot 1 starts empty and is edited and saved apart from slot 0.
                host.Edit.cmb_DisNum.SelectedIndex = 1;
                Assert.Empty(host.Steps);
                host.Build(DJ_Type.Dot, DJ_Type.Delay);
                host.Edit.Write_db();

                host.Edit.cmb_DisNum.SelectedIndex = 0;
                Assert.Equal("INIT,Move", host.Program);
                host.Edit.cmb_DisNum.SelectedIndex = 1;
                Assert.Equal("INIT,Dot,Delay", host.Program);
            }
        }

        [Fact]
        public void CopyToAnotherUnitAndToFollowersWritesTheirPrograms()
        {
            using (EditorHost host = new EditorHost(3))
            {
                int copied = -1;
                host.Edit.CopyToDis += (edit, dest, src) => copied = dest;
                host.Build(DJ_Type.Move, DJ_Type.Dot);
                // Yes answers the confirmation, and the copy goes to unit 1.
                host.Click(host.Item(host.Edit.toolStrip1.Items, "Copy to"), DialogResult.Yes);
                Assert.Equal(1, copied);
                Assert.Equal(new[] { DJ_Type.Init, DJ_Type.Move, DJ_Type.Dot }, Unit.Dis[1].GetCommands(0).Select(Unit.GetType).ToArray());

                // Unit 2 is not written by the copy. Adding it as a follower makes the next
                // Write_db write its program too.
                host.Dis.FollowDis.Add(2);
                host.Edit.Write_db();
                Assert.Equal(new[] { DJ_Type.Init, DJ_Type.Move, DJ_Type.Dot }, Unit.Dis[2].GetCommands(0).Select(Unit.GetType).ToArray());
            }
        }

        [Fact]
        public void ExportedFileImportsAsTheSameProgram()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move, DJ_Type.Curve);
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + R.Dispensing_fDlc07OT);
                host.Edit.Write_file(file);
                host.Click(host.Edit.clearToolStripMenuItem);
                Assert.Empty(host.Steps);
                host.Edit.Read_file(file);
                File.Delete(file);
                Assert.Equal("INIT,Move,Curve", host.Program);
            }
        }

        [Fact]
        public void ProductLoadOrLanguageChangeRereadsAndAMissingOrEmptyStoreReadsEmpty()
        {
            using (EditorHost host = new EditorHost())
            {
                Assert.Empty(host.Steps);
                host.Build(DJ_Type.Move);
                host.Edit.Write_db();

                PLC.CurrentID = 2;
                // The host's product load raises the event.
                ((Delegate)typeof(Base).GetField("LoadProductAfter", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke();
                // Product 2 has no rows yet, so it reads empty.
                Assert.Empty(host.Steps);
                // Product 1 copied to product 2; a language change rereads.
                Unit.CopyTo(1, 2);
                // Switching the language away and back is what triggers the reread.
                Language.CultureLanguage = "en-US";
                Language.CultureLanguage = "zh-CN";
                Assert.Equal("INIT,Move", host.Program);
                // A product of more than 50 rows is copied whole.
                for (int i = 0; i < 51; i++) Unit.Dis_db.Add(3, 1, i, new byte[0]);
                Unit.CopyTo(3, 4);
                Assert.Equal(51, Unit.Dis_db.Find(4).Count);

                // An empty store file for slot 1 must read as an empty program, not throw.
                File.WriteAllText(Path.Combine(Base.AppDataPath, "Db", "Dis_DB1.xml"), "");
                host.Open();
                Assert.Empty(host.Steps);
            }
        }
    }
}
