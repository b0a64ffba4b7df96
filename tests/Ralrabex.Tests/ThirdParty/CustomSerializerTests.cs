/*
 * Round-trips a plain object through CustomSerializer. One instance's public fields are saved to a
 * temporary file and then loaded in place into a fresh instance. A file overwritten with plain
 * text must then make the load report false.
 */
using System;
using System.IO;
using Ralrabex.ThirdParty.Util;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class CustomSerializerTests
    {
        /// <summary>
        /// Public fields of three kinds (an int, a float and an enum), so each must come back
        /// through the file as its own type.
        /// </summary>
        public class Snapshot
        {
            public int count;
            public float scale;
            public DayOfWeek day;
        }

        [Fact]
        public void SavedRuntimeDataIsWrittenBackIntoTheObjectItIsLoadedInto()
        {
            string path = Path.GetTempFileName();
            try
            {
                Snapshot saved = new Snapshot { count = 7, scale = 1.5f, day = DayOfWeek.Friday };
                Assert.True(new CustomSerializer().SaveObjectToFile(saved, path));

                Snapshot loaded = new Snapshot();
                Assert.True(new CustomSerializer().LoadObjectFromFile(loaded, path));
                Assert.Equal(7, loaded.count);
                Assert.Equal(1.5f, loaded.scale);
                Assert.Equal(DayOfWeek.Friday, loaded.day);

                // Text that isn't a saved dump must make LoadObjectFromFile return false; if it
                // threw instead, the test would fail.
                File.WriteAllText(path, "not a dump");
                Assert.False(new CustomSerializer().LoadObjectFromFile(new Snapshot(), path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
