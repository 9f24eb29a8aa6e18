using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Scripting;
using ElroBex.UI;
using Microsoft.Vsa;
using Xunit;

namespace ElroBex.Tests
{
    public class ScriptTests
    {
        // The host's engine. RunScript runs it only behind the licence check, so the tests drive
        // the steps below that check themselves.
        private static IVsaEngine Engine(VBScriptHost host)
        {
            return (IVsaEngine)typeof(VBScriptHost).GetField("m_Engine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host);
        }

        [Fact]
        public void ScriptAddsACircleToTheDrawing()
        {
            ElroBexUI.MainUI = new ElroBexUI();
            CADFile doc = new CADFile();
            ElroBexUI.MainUI.ActiveView.CADFile = doc;

            VBScriptHost host = Scripts.Host;
            Assert.True(host.AddScript("Sub main()\r\n  doc.Add(New Circle(1, 2, PI))\r\nEnd Sub"));
            IVsaEngine engine = Engine(host);
            engine.Run();
            engine.Assembly.GetType("ElroBex.VBScript", true, true).GetMethod("main").Invoke(null, null);

            Circle c = Assert.IsType<Circle>(Assert.Single(doc.ActiveLayer.Entities.Cast<Entity>()));
            Assert.Equal(System.Math.PI, c.Radius, 6);
            Assert.Equal(2.0, c.Point.Y, 6);
        }

        private class RecordingSite : IVsaSite
        {
            public readonly List<IVsaError> Errors = new List<IVsaError>();

            public void GetCompiledState(out byte[] pe, out byte[] debugInfo)
            {
                pe = null;
                debugInfo = null;
            }

            public object GetEventSourceInstance(string itemName, string eventSourceName)
            {
                return null;
            }

            public object GetGlobalInstance(string name)
            {
                return null;
            }

            public void Notify(string notify, object info)
            {
            }

            public bool OnCompilerError(IVsaError error)
            {
                Errors.Add(error);
                return true;
            }
        }

        [Fact]
        public void ScriptErrorIsReportedWithItsLine()
        {
            VBScriptHost host = Scripts.Host;
            IVsaEngine engine = Engine(host);
            RecordingSite site = new RecordingSite();
            engine.Site = site;
            try
            {
                Assert.False(host.AddScript("Sub main()\r\n  Dim r = 2\r\n  doc.NoSuchMember(r)\r\nEnd Sub"));
            }
            finally
            {
                engine.Site = host;
            }
            IVsaError error = Assert.Single(site.Errors);
            // The host reports the engine's line less its header and the two lines it adds.
            Assert.Equal(3, error.Line - (host.ScriptHeader.Split('\n').Length + 2));
            Assert.Contains("NoSuchMember", error.Description);
        }

        private class AnsweringScripts : Scripts
        {
            public DialogResult Answer;
            public int Asked;

            protected override DialogResult AskToSave()
            {
                Asked++;
                return Answer;
            }
        }

        [Fact]
        public void CheckModifiedAsksOnlyForAnEditedScript()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "Sub main()\r\nEnd Sub");
            using (AnsweringScripts window = new AnsweringScripts())
            {
                window.OpenFile(file);
                Assert.True(window.CheckModified());
                Assert.Equal(0, window.Asked);

                window.ScriptText = "Sub main()\r\n  app.Log(\"x\")\r\nEnd Sub";
                window.Answer = DialogResult.Cancel;
                Assert.False(window.CheckModified());
                window.Answer = DialogResult.No;
                Assert.True(window.CheckModified());
                Assert.Equal("Sub main()\r\nEnd Sub", File.ReadAllText(file));

                window.Answer = DialogResult.Yes;
                Assert.True(window.CheckModified());
                Assert.Equal(window.ScriptText, File.ReadAllText(file));
                Assert.False(window.Modified);
            }
            File.Delete(file);
        }
    }
}
