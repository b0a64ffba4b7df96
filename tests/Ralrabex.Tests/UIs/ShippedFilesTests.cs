/*
 * Loads the files that sit beside the program assembly and checks that the forms can read them.
 * The release notes are read in two languages, saved to a temporary file and read back, and the
 * latest-version text must match before and after. Each theme folder must hold exactly one common
 * icon that System.Drawing opens at 16 pixels wide. Both tests resolve paths from the assembly's
 * own folder rather than the test host's working directory.
 */
using System;
using System.Drawing;
using System.IO;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    // The files that the forms read from beside the program (copied there with it).
    public class ShippedFilesTests
    {
        /// <summary>
        /// CodeBase is a file URI, so it is turned into a local path before its folder is taken;
        /// this is the folder of the assembly holding the release history type.
        /// </summary>
        static readonly string ProgramDir = Path.GetDirectoryName(new Uri(typeof(HyReleaseHistoryInfo).Assembly.CodeBase).LocalPath);

        [Fact]
        public void WhatsNewShowsTheShippedNotesInEachLanguageAndKeepsThemWhenSaved()
        {
            var info = new HyReleaseHistoryInfo();
            // LoadReleaseItems reports success as a bool, so a missing or unreadable file fails
            // here rather than at the text checks.
            Assert.True(info.LoadReleaseItems(Path.Combine(ProgramDir, "releasehistory.xml")));
            string strEnglish = info.GetLatestVersionInfo(HyLanguageType.HY_LANGUAGE_ENGLISH);
            Assert.StartsWith("  Version: 1.0.0.0   Update: 2026.12.13", strEnglish);
            Assert.Contains("First release", strEnglish);
            // Only the version prefix is checked for Korean, which confirms that a second language
            // is read from the same file.
            Assert.StartsWith("  Version: 1.0.0.0", info.GetLatestVersionInfo(HyLanguageType.HY_LANGUAGE_KOREAN));

            // A GUID in "N" form gives 32 hex digits with no dashes, so parallel or repeated runs
            // never write to the same temporary file.
            string strSaved = Path.Combine(Path.GetTempPath(), "releasehistory-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(info.SaveRelaseItems(strSaved));
                var back = new HyReleaseHistoryInfo();
                Assert.True(back.LoadReleaseItems(strSaved));
                // The reloaded text must equal the English text read from the shipped file, so a
                // save that dropped or reordered fields would show up here.
                Assert.Equal(strEnglish, back.GetLatestVersionInfo(HyLanguageType.HY_LANGUAGE_ENGLISH));
            }
            finally
            {
                // The delete runs in finally, so a failed assertion still removes the temporary
                // file.
                File.Delete(strSaved);
            }
        }

        [Fact]
        public void EveryThemeFolderOpensItsIconsWithSystemDrawing()
        {
            foreach (HyMiretoConstant.HyThemeType eTheme in new[] { HyMiretoConstant.HyThemeType.THEME_TYPE_DARK, HyMiretoConstant.HyThemeType.THEME_TYPE_BRIGHT, HyMiretoConstant.HyThemeType.THEME_TYPE_DEEP_DARK })
            {
                // The theme folder is appended to the program folder by plain concatenation, not
                // Path.Combine, and only the exact file name is matched.
                string[] files = Directory.GetFiles(ProgramDir + HyMiretoConstant.GetThemeFolder(eTheme), "icon_common.png");
                Assert.Single(files);
                // Image.FromFile keeps the file open until the image is disposed, so the using
                // block releases it before the next theme is checked.
                using (Image image = Image.FromFile(files[0]))
                    Assert.Equal(16, image.Width);
            }
        }
    }
}
