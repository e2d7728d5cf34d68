/*
 * Checks AppState with xUnit: the defaults a new state gets, the repair InitNullValues makes to
 * blanked fields, a BinaryFormatter round trip, the version-driven MigrationCheck, and the getters
 * that clamp an index, fall back to a default or hand out copies. Strip and AssertRepaired work as
 * a pair: Strip blanks each field that AssertRepaired then expects to be refilled. Version checks
 * compare against CurrentVersion, not a fixed string, so a new release needs no change here.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Sollemex.DXSound;
using Sollemex.SoundMill.SerialLib;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using Xunit;

namespace Sollemex.Tests
{
    public class AppStateTests
    {
        static string CurrentVersion() { return new VersionRelease().ToString(); }

        /// <summary>
        /// Writes the state to memory and reads it back, so every field AppState holds must be
        /// serializable for this to pass.
        /// </summary>
        static AppState RoundTrip(AppState state)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, state);
                // Serialize leaves the stream at its end; without the rewind, Deserialize would
                // have nothing to read.
                ms.Position = 0;
                return (AppState)bf.Deserialize(ms);
            }
        }

        // the default state
        [Fact]
        public void NewStateHasDefaults()
        {
            AppState s = new AppState();
            Assert.StartsWith("AppState-", s.name);
            Assert.Equal(new Size(620, 620), s.clientSize);
            Assert.Equal(4, s.skinColors.Count);
            Assert.Equal("Aqua on Black", ((ColorGroup)s.skinColors[0]).Name);
            Assert.NotNull(s.DefaultSoundItem);
            Assert.Equal(1000, s.DefaultSoundItem.VolumeMax);
            Assert.NotNull(s.DefaultAutoScript);
            Assert.NotNull(s.DefaultAutoStepPlay);
            Assert.NotNull(s.DefaultAutoStepRunScript);
            Assert.Equal(CurrentVersion(), s.versionRel);
            Assert.NotEmpty(s.timePeriods);
            Assert.Equal(SystemColors.ControlText, Assert.Single(s.favoriteColors).Color1);   // Color1 is the fore colour
            Assert.Equal(SSUtils.appUserDocsPath, s.lastFolderBrowsed);
            // the docs path is filled like the other paths (it started null and was never filled)
            Assert.Equal(SSUtils.appUserDocsPath, s.appUserDocsPath);
        }

        /// <summary>
        /// An empty string and 0 count as missing here, as AssertRepaired shows: lastFolderBrowsed
        /// comes back as the docs path, streamDfltMs as 3600000 and VolumeMax as 1000.
        /// </summary>
        static void Strip(AppState s)
        {
            s.timePeriods = null;
            s.extPrograms = null;
            s.favoriteColors = null;
            s.playListDefault = null;
            s.toolStripAttrsMain = null;
            s.playerCurrPlayingColors = null;
            s.lastFolderBrowsed = "";
            s.appUserDocsPath = "";
            s.streamDfltMs = 0;
            s.DefaultSoundItem.VolumeMax = 0;
            s.plrCmdKeysFavs = null;
            // One key in the old custom list, so the test can check that it is moved into a
            // favourites group.
            s.plrCustomCmdKeysList = new List<CommandKey> { new CommandKey() };
        }

        static void AssertRepaired(AppState s)
        {
            Assert.NotEmpty(s.timePeriods);
            Assert.NotNull(s.extPrograms);
            Assert.Single(s.favoriteColors);
            Assert.NotNull(s.playListDefault);
            Assert.NotNull(s.toolStripAttrsMain);
            Assert.Equal(Color.Lime, s.playerCurrPlayingColors.Color2);
            Assert.Equal(SSUtils.appUserDocsPath, s.lastFolderBrowsed);
            Assert.Equal(SSUtils.appUserDocsPath, s.appUserDocsPath);
            Assert.Equal(3600000, s.streamDfltMs);
            Assert.Equal(1000, s.DefaultSoundItem.VolumeMax);
            // the old custom key list moves into the favourites
            Assert.Null(s.plrCustomCmdKeysList);
            // The old list becomes a single group, "Action Shortcuts A", holding the one key from
            // Strip.
            CommandKeyGroup ckg = Assert.Single(s.plrCmdKeysFavs);
            Assert.Equal("Action Shortcuts A", ckg.Name);
            Assert.Single(ckg.CommandKeyList);
        }

        // repair after a load
        [Fact]
        public void InitNullValuesFillsWhatIsMissing()
        {
            AppState s = new AppState();
            Strip(s);
            s.InitNullValues();
            AssertRepaired(s);

            // no old key list: the favourites start empty
            s.plrCmdKeysFavs = null;
            s.InitNullValues();
            Assert.Empty(s.plrCmdKeysFavs);
        }

        [Fact]
        public void BinaryRoundTripKeepsState()
        {
            AppState s = new AppState();
            // Index 3 is the fourth of the four skins, so getting "Cyan on Dark Blue" back shows
            // that both the index and the skin list survive the round trip.
            s.currSkinColorsIndex = 3;
            s.listFont = new Font(FontFamily.GenericSansSerif, 11f);
            AppState t = RoundTrip(s);
            Assert.Equal(s.name, t.name);
            Assert.Equal("Cyan on Dark Blue", t.SkinColorGetCurrent().Name);
            Assert.Equal(11f, t.ListFontGet().Size);
            Assert.Equal(s.versionRel, t.versionRel);
        }

        // migration
        [Fact]
        public void MigrationCheckOnOlderVersion()
        {
            AppState s = new AppState();
            // same version: nothing is repaired
            s.timePeriods = null;
            s.MigrationCheck();
            Assert.Null(s.timePeriods);

            // An older version string, or a null one, makes MigrationCheck repair the missing
            // fields and stamp the current version.
            s.versionRel = "1.0";
            s.MigrationCheck();
            Assert.NotNull(s.timePeriods);
            Assert.Equal(CurrentVersion(), s.versionRel);

            s.versionRel = null;
            s.timePeriods = null;
            s.MigrationCheck();
            Assert.NotNull(s.timePeriods);
            Assert.Equal(CurrentVersion(), s.versionRel);
        }

        [Fact]
        public void MigrationCheckResetsScriptDefaultsOnce()
        {
            AppState s = new AppState();
            object script = s.DefaultAutoScript, play = s.DefaultAutoStepPlay;
            // A new state starts with sched2Migrated set, so this first call keeps the same script
            // object; clearing the flag makes the next call replace the script and step defaults
            // and set the flag again.
            s.MigrationCheck();
            Assert.Same(script, s.DefaultAutoScript);

            s.sched2Migrated = false;
            s.MigrationCheck();
            Assert.True(s.sched2Migrated);
            Assert.NotSame(script, s.DefaultAutoScript);
            Assert.NotSame(play, s.DefaultAutoStepPlay);
        }

        // skins, fonts, favourites, defaults, clone
        [Fact]
        public void SkinColorGetCurrentClampsIndex()
        {
            AppState s = new AppState();
            s.currSkinColorsIndex = 2;
            Assert.Equal("Pink Rose on Brown", s.SkinColorGetCurrent().Name);
            // 9 is past the four skins, so the getter gives the first skin and resets the index to
            // 0; with the list null, it rebuilds all four skins and gives the first, whose Color1
            // is Aqua.
            s.currSkinColorsIndex = 9;
            Assert.Equal("Aqua on Black", s.SkinColorGetCurrent().Name);
            Assert.Equal(0, s.currSkinColorsIndex);
            s.currSkinColorsIndex = -1;
            s.skinColors = null;
            Assert.Equal(Color.Aqua, s.SkinColorGetCurrent().Color1);
            Assert.Equal(4, s.skinColors.Count);
        }

        [Fact]
        public void FontsFallBackToDefault()
        {
            AppState s = new AppState();
            // With no font set, both getters give Control.DefaultFont; a font that has been set
            // comes back as the same object.
            Assert.Equal(Control.DefaultFont, s.ListFontGet());
            Assert.Equal(Control.DefaultFont, s.MenuFontGet());
            Font f = new Font(FontFamily.GenericSerif, 14f);
            s.listFont = f;
            s.menuFont = f;
            Assert.Same(f, s.ListFontGet());
            Assert.Same(f, s.MenuFontGet());
        }

        [Fact]
        public void FavoriteDefaultsAndClone()
        {
            AppState s = new AppState();
            Schedule fav = new Schedule();
            s.ScheduleFavorite = fav;
            // The setter stores a copy, and each read gives a new copy, so neither the object
            // passed in nor two reads are the same object; after null, a read still gives a
            // schedule.
            Assert.NotSame(fav, s.ScheduleFavorite);
            Assert.NotSame(s.ScheduleFavorite, s.ScheduleFavorite);
            s.ScheduleFavorite = null;
            Assert.NotNull(s.ScheduleFavorite);

            s.DefaultAutoScript = null;
            s.DefaultAutoStepPlay = null;
            s.DefaultAutoStepRunScript = null;
            // A nulled default is rebuilt on read and then kept, so two reads give the same
            // object; the play step and the run-script step are separate objects.
            Assert.Same(s.DefaultAutoScript, s.DefaultAutoScript);
            Assert.NotNull(s.DefaultAutoStepPlay);
            Assert.NotSame(s.DefaultAutoStepPlay, s.DefaultAutoStepRunScript);

            AppState c = (AppState)s.Clone();
            Assert.NotSame(s, c);
            Assert.Equal(s.name, c.name);
            // Clone is shallow: the copy shares its skin list with the original.
            Assert.Same(s.skinColors, c.skinColors);
        }
    }
}
