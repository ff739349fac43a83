/*
 * Runs the ImageDownscale program end to end: writes a small PNG into a fresh temp directory,
 * feeds its name through redirected console input, invokes the assembly's entry point, then checks
 * the console text and the greyOut.png written beside the input.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Xunit;

namespace ImageDownscale.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void WritesGreyOutPngOfBlockAverages()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Both in.png and greyOut.png are relative paths, so the program's input and output
            // resolve in this fresh directory.
            Environment.CurrentDirectory = dir;

            // 7x3: block (0..2) uniform, block (3..5) black with one white pixel, column 6 dropped.
            using (Bitmap bmpIn = new Bitmap(7, 3))
            {
                for (int x = 0; x < 7; x++)
                    for (int y = 0; y < 3; y++)
                        bmpIn.SetPixel(x, y, x < 3 ? Color.FromArgb(128, 90, 120, 150) : Color.Black);
                bmpIn.SetPixel(4, 1, Color.White);
                bmpIn.SetPixel(6, 0, Color.White);
                bmpIn.Save("in.png", ImageFormat.Png);
            }

            StringWriter output = new StringWriter();
            // The newline ends the file name that the program reads from standard input.
            Console.SetIn(new StringReader("in.png\n"));
            Console.SetOut(output);
            // The empty string array is passed as the entry point's single argument.
            Assembly.Load("ImageDownscale").EntryPoint.Invoke(null, new object[] { new string[0] });

            Assert.StartsWith("File name: ", output.ToString());
            Assert.Contains("3 : 0", output.ToString());
            using (Bitmap bmpOut = new Bitmap("greyOut.png"))
            {
                Assert.Equal(new Size(2, 1), bmpOut.Size);
                // (90+120+150)/3 = 120 everywhere; alpha dropped.
                Assert.Equal(Color.FromArgb(120, 120, 120).ToArgb(), bmpOut.GetPixel(0, 0).ToArgb());
                // Middle column (0+255+0)/3 = 85, then (0+85+0)/3 = 28.
                Assert.Equal(Color.FromArgb(28, 28, 28).ToArgb(), bmpOut.GetPixel(1, 0).ToArgb());
            }
        }
    }
}
