/*
 * Dumps a file's bytes to the console as two-digit lowercase hex, each wrapped in a given header
 * and footer and separated by a delimiter. Main parses flag/value pairs, reads the whole file into
 * memory, then writes the bytes in order, optionally breaking rows after a set count; usage prints
 * the options when no file name is set.
 */
using System;
using System.IO;

public class sHex
{

    public static void Main(String[] args)
    {
        string header = "";
        string footer = "";
        string FileName = "";
        string derimiter = "";
        int line = 0;
        int len = args.Length;
        int i = 0;
        while (i < len)
        {
            // Each flag needs a following value, so an argument in the last position is dropped;
            // an unknown flag skips only itself.
            if ((i + 1) >= len)
                break;
            if (args[i] == "-filename")
            {
                i++;
                FileName = args[i];
            }
            else if (args[i] == "-header")
            {
                i++;
                header = args[i];
            }
            else if (args[i] == "-footer")
            {
                i++;
                footer = args[i];
            }
            else if (args[i] == "-derim")
            {
                i++;
                derimiter = args[i];
            }
            else if (args[i] == "-line")
            {
                i++;
                try
                {
                    line = Int32.Parse(args[i]);
                    // Zero, negative or unparsable counts become 0, which turns row wrapping off.
                    if (line <= 0)
                    {
                        line = 0;
                    }
                }
                catch (Exception)
                {
                    line = 0;
                }
            }

            i++;
        }

        //引数なしの場合は使い方を表示
        if (FileName.Length == 0)
        {
            usage();
            return;
        }

        //ファイルオープン
        FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        BinaryReader br = new BinaryReader(fs);
        MemoryStream ms = new MemoryStream();

        //ファイルからデータ読み込み
        try
        {
            while (true)
            {
                // Bytes are copied one at a time until ReadByte throws at end of stream, which
                // ends the loop normally.
                ms.WriteByte(br.ReadByte());
            }
        }
        catch (EndOfStreamException)
        {
        }
        //ファイルクローズ
        br.Close();
        fs.Close();

        byte[] b = ms.ToArray();
        len = b.Length;
        int cnt = 0;
        bool first = false;
        for (i = 0; i < len; i++)
        {
            cnt++;
            //はじめ以外ならデリミタを出力
            if (0 < i)
            {
                if (0 < line)
                {
                    if (cnt > line)
                    {
                        Console.Write("\n");
                        cnt = 1;
                        first = true;
                    }
                }
                // Keeps delimiters only between bytes on the same row.
                if (first)
                {
                    first = false;
                }
                else
                {
                    Console.Write(derimiter);
                }
            }
            Console.Write(header);
            // ToString("x") adds no leading zero, so 0x0A is padded by hand to 0a.
            if (b[i] < 0x10)
            {
                Console.Write("0");
            }

            Console.Write(b[i].ToString("x"));
            Console.Write(footer);



        }
    }

    public static void usage()
    {
        Console.WriteLine("usage: sHex.exe -filename <<FileName>> [options]");
        Console.WriteLine(" ver1.0");
        Console.WriteLine("  options");
        Console.WriteLine("   -header <<header>>");
        Console.WriteLine("   -footer <<footer>>");
        Console.WriteLine("   -derim  <<derimiter>>");
        Console.WriteLine("   -line   <<count/line>>");
    }



}
