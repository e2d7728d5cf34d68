/*
 * Builds small MP3 and WAV files in the temp folder, tags the MP3 through TagLib with text fields
 * and two pictures, and checks what TagUtils.MediaInfoGet and TagUtils.GetMP3TagPicture read back.
 * The write helpers return new paths under unique names, and TaggedMp3 writes tags onto a file
 * from WriteMp3. The first test reuses one TagLibMediaInfo for two files by calling Reset between
 * reads. The error cases cover a blank name, a text file and a path that does not exist.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Sollemex.SolneTix;
using Xunit;

namespace Sollemex.Tests
{
    /// <summary>SolneTix: tags read through TagLib from files the test makes.</summary>
    public class SolneTixTests
    {
        // One second of MPEG-1 Layer III, 128 kbit/s, 44.1 kHz: 38 frames of 417 bytes (silent payload).
        static string WriteMp3()
        {
            // A new GUID per call keeps repeated or parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "solnetix" + Guid.NewGuid().ToString("N") + ".mp3");
            var data = new byte[38 * 417];
            for (int f = 0; f < 38; f++)
            {
                // Only the first four bytes of each 417-byte frame are set, giving 38 frame
                // headers at offsets 0, 417, 834 and so on; the rest of the 15,846-byte array
                // stays zero.
                data[f * 417] = 0xFF; data[f * 417 + 1] = 0xFB; data[f * 417 + 2] = 0x90; data[f * 417 + 3] = 0x64;
            }
            File.WriteAllBytes(file, data);
            return file;
        }

        // 16-bit mono PCM WAV of the given samples.
        static string WriteWav(int samples)
        {
            string file = Path.Combine(Path.GetTempPath(), "solnetix" + Guid.NewGuid().ToString("N") + ".wav");
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The RIFF size field is 36 header bytes plus the data bytes, so 16000 samples
                // give 36 + 32000; BinaryWriter writes each of these ASCII chars as one byte.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                // 8000 samples per second at 2 bytes each makes the byte rate 16000 and the block
                // align 2, so WriteWav(16000) lasts exactly 2 seconds, the Duration the first test
                // expects.
                w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 2); w.Write(new byte[samples * 2]);
            }
            return file;
        }

        static byte[] Png(Color c)
        {
            // The picture test checks this 4×3 size and a pixel colour after TagLib has stored and
            // returned the bytes.
            using (var bmp = new Bitmap(4, 3))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(c);
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        static string TaggedMp3(byte[] cover)
        {
            string file = WriteMp3();
            using (var t = TagLib.File.Create(file))
            {
                t.Tag.Title = "Song";
                t.Tag.Track = 7;
                t.Tag.Performers = new[] { "Singer" };
                t.Tag.AlbumArtists = new[] { "Band" };
                t.Tag.Album = "Record";
                // With null the MP3 gets text tags but no pictures, which the picture test uses
                // for its not-found case.
                if (cover != null)
                {
                    var back = new TagLib.Picture(new TagLib.ByteVector(Png(Color.Blue))) { Type = TagLib.PictureType.BackCover };
                    var front = new TagLib.Picture(new TagLib.ByteVector(cover)) { Type = TagLib.PictureType.FrontCover };
                    // The blue back cover is stored first and the caller's image second, so a
                    // reader that took the first picture would return the wrong checksum.
                    t.Tag.Pictures = new TagLib.IPicture[] { back, front };
                }
                t.Save();
            }
            return file;
        }

        [Fact]
        public void SolneTix_MediaInfoGetFillsTags()
        {
            byte[] cover = Png(Color.Red);
            string file = TaggedMp3(cover);
            var info = new TagLibMediaInfo();
            TagUtils.MediaInfoGet(file, info);
            Assert.True(info.IsValid, info.Message);
            Assert.Equal(TagUtils.MEDIATYPE_AUDIO, info.MediaType);
            Assert.Equal("Song", info.Title);
            Assert.Equal(7, info.TrackNumber);
            Assert.Equal("Singer", info.Artist);
            Assert.Equal("Band", info.AlbumArtist);
            Assert.Equal("Record", info.AlbumTitle);
            Assert.Equal(new TagLib.ByteVector(cover).Checksum, info.ArtworkChecksum);   // the front cover, not the first picture
            Assert.InRange(info.Duration.TotalMilliseconds, 900, 1100);

            string wav = WriteWav(16000);
            // Reset clears the MP3 values, so the checks below see only what the untagged WAV
            // supplies: an empty title and a checksum of 0.
            info.Reset();
            TagUtils.MediaInfoGet(wav, info);
            Assert.True(info.IsValid);
            Assert.Equal(TagUtils.MEDIATYPE_AUDIO, info.MediaType);
            Assert.Equal(TimeSpan.FromSeconds(2), info.Duration);
            Assert.Equal(0u, info.ArtworkChecksum);
            Assert.Equal("", info.Title);
        }

        [Fact]
        public void SolneTix_MediaInfoGetErrors()
        {
            var info = new TagLibMediaInfo();
            // An empty name is reported as an error with IsValid false.
            TagUtils.MediaInfoGet("", info);
            Assert.False(info.IsValid);
            Assert.Equal("Error: TagFileGet Filename is blank.", info.Message);

            string text = Path.Combine(Path.GetTempPath(), "solnetix" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(text, "not media");
            info.Reset();
            TagUtils.MediaInfoGet(text, info);
            Assert.False(info.IsValid);
            // A file TagLib cannot read gives a warning that starts with fixed text and ends with
            // the file name.
            Assert.StartsWith("Warning: TagFileGet, Get MP3 Tag info failed.", info.Message);
            Assert.EndsWith("Filename: " + text, info.Message);
            // TagFileGet returns null for the same file when given no info object.
            Assert.Null(TagUtils.TagFileGet(text, null));
        }

        [Fact]
        public void SolneTix_GetMP3TagPictureResults()
        {
            byte[] cover = Png(Color.Green);
            string file = TaggedMp3(cover);
            uint sum;
            int result;
            using (Bitmap bmp = TagUtils.GetMP3TagPicture(file, out sum, 0, out result))
            {
                Assert.Equal(TagUtils.ArtworkNewPicture, result);
                Assert.Equal(new TagLib.ByteVector(cover).Checksum, sum);
                Assert.Equal(new Size(4, 3), bmp.Size);
                Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(1, 1).ToArgb());
            }
            // Passing the checksum just returned as the previous one makes the call report
            // ArtworkDuplicate, return no bitmap and set the out checksum to 0.
            Assert.Null(TagUtils.GetMP3TagPicture(file, out uint sum2, sum, out result));
            Assert.Equal(TagUtils.ArtworkDuplicate, result);
            Assert.Equal(0u, sum2);

            // A tagged file with no pictures and a missing path both give ArtworkNotFound and
            // null.
            Assert.Null(TagUtils.GetMP3TagPicture(TaggedMp3(null), out sum, 0, out result));
            Assert.Equal(TagUtils.ArtworkNotFound, result);
            Assert.Null(TagUtils.GetMP3TagPicture(Path.Combine(Path.GetTempPath(), "missing.mp3"), out sum, 0, out result));
            Assert.Equal(TagUtils.ArtworkNotFound, result);
        }
    }
}
