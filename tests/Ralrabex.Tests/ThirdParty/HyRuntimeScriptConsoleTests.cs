using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralrabex.ThirdParty.RuntimeScripting;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class HyRuntimeScriptConsoleTests
    {
        private static void Press(Control oControl, Keys eKey)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oControl, new object[] { new KeyEventArgs(eKey) });
        }

        /// <summary>
        /// A command line typed into the script console is echoed above the input line with the
        /// command the engine ran for it, and the input is left empty for the next one; Escape
        /// drops a line unconfirmed.
        /// </summary>
        [Fact]
        public void TypedCommandIsEchoedAndTheInputCleared()
        {
            using (HyRuntimeScriptConsoleWindow oConsole = new HyRuntimeScriptConsoleWindow())
            {
                HyTransparentTextBox[] arrBoxes = oConsole.Controls.OfType<HyTransparentTextBox>().ToArray();
                HyTransparentTextBox oInput = arrBoxes.Single(b => b.Dock == DockStyle.Bottom);
                HyTransparentTextBox oOutput = arrBoxes.Single(b => b.Dock == DockStyle.Top);

                foreach (Keys eKey in new[] { Keys.G, Keys.E, Keys.T, Keys.Space, Keys.L, Keys.A, Keys.Y, Keys.E, Keys.R, Keys.Return })
                    Press(oInput, eKey);
                foreach (Keys eKey in new[] { Keys.D, Keys.U, Keys.M, Keys.P, Keys.Escape, Keys.Return })
                    Press(oInput, eKey);

                Assert.Matches(@"^get layer\r?\n\[\d+\] get\r?\n\r?\n$", oOutput.Text);
                Assert.Equal(string.Empty, oInput.Text);
            }
        }

        [Fact]
        public void DigitKeysTypeTheirDigits()
        {
            using (HyTransparentTextBox oInput = new HyTransparentTextBox())
            {
                foreach (Keys eKey in new[] { Keys.D1, Keys.NumPad2 })
                    Press(oInput, eKey);
                Assert.Equal("12", oInput.Text);
            }
        }
    }
}
