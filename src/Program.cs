/*
 * Reads an image path from the console, shrinks the image to a third of its width and height, and
 * saves a greyscale copy as greyOut.png in the working directory. Each output pixel is the mean
 * brightness of one 3x3 block of input pixels.
 */
using System;
using System.Drawing;

namespace ImageDownscale
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("File name: ");
            string input = Console.ReadLine();
            Bitmap bmpIn = new Bitmap(input);
            // Integer division drops leftover rows and columns: a 100-pixel-wide input gives 33
            // output columns, and input column 99 is never read.
            int height = bmpIn.Height / 3;
            int width = bmpIn.Width / 3;
            Bitmap bmpOut = new Bitmap(width, height);

            // i and j step by 3 to the top-left corner of each block, so i+2 and j+2 stay inside
            // the input.
            for (int i = 0; i < height * 3; i+=3)
            {
                for (int j = 0; j < width * 3; j+=3)
                {
                    Color pixel1 = bmpIn.GetPixel(j, i);
                    Color pixel2 = bmpIn.GetPixel(j, i + 1);
                    Color pixel3 = bmpIn.GetPixel(j, i + 2);
                    // Each division truncates, so rounding errors add up: (10+10+11)/3 gives 10.
                    int temp1 = (pixel1.R + pixel1.G + pixel1.B) / 3;
                    int temp2 = (pixel2.R + pixel2.G + pixel2.B) / 3;
                    int temp3 = (pixel3.R + pixel3.G + pixel3.B) / 3;
                    int temp = (temp1 + temp2 + temp3) / 3;
                    Console.WriteLine(j.ToString() + " : " + i.ToString());

                    Color pixel11 = bmpIn.GetPixel(j+1, i);
                    Color pixel22 = bmpIn.GetPixel(j+1, i + 1);
                    Color pixel33 = bmpIn.GetPixel(j+1, i + 2);
                    int temp11 = (pixel11.R + pixel11.G + pixel11.B) / 3;
                    int temp22 = (pixel22.R + pixel22.G + pixel22.B) / 3;
                    int temp33 = (pixel33.R + pixel33.G + pixel33.B) / 3;
                    int temp44 = (temp11 + temp22 + temp33) / 3;

                    Color pixel111 = bmpIn.GetPixel(j + 2, i);
                    Color pixel222 = bmpIn.GetPixel(j + 2, i + 1);
                    Color pixel333 = bmpIn.GetPixel(j + 2, i + 2);
                    int temp111 = (pixel111.R + pixel111.G + pixel111.B) / 3;
                    int temp222 = (pixel222.R + pixel222.G + pixel222.B) / 3;
                    int temp333 = (pixel333.R + pixel333.G + pixel333.B) / 3;
                    int temp444 = (temp111 + temp222 + temp333) / 3;

                    int temp_final = (temp + temp44 + temp444) / 3;

                    // Dividing by 3 maps the block corner back to its output pixel, and equal R, G
                    // and B values make it grey.
                    bmpOut.SetPixel(j / 3, i / 3, Color.FromArgb(temp_final,temp_final,temp_final));
                }
            }

            bmpOut.Save("greyOut.png");
           
        }
    }
}
