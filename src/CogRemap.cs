/*
 * Loads every *.map file in the current working directory into parallel arrays, so MapNames[k],
 * MapOrder[k] and MapLocs[k] describe the same file. Each file holds a name line, a channel count,
 * a skipped line, that many order integers, another skipped line, then that many location
 * integers.
 */
using System;
using System.IO;

namespace OblaTro
{
    class CogRemap
    {
        public string[] MapNames;
        public int[][] MapOrder, MapLocs; 

        public CogRemap()
        {
            string[] names;
            // Directory.GetFiles does not guarantee an order, so the index a file gets may differ
            // between runs.
            names = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.map");

            MapNames = new string[names.Length];
            
            MapOrder = new int[names.Length][];
            MapLocs = new int[names.Length][];

            for (int idx = 0; idx < names.Length; idx++)
            {
                // A short or non-numeric line throws from Convert.ToInt32 and aborts the whole
                // constructor, leaving that file open until collected.
                StreamReader sr = new StreamReader(names[idx]);
                MapNames[idx] = sr.ReadLine();
                int numChannels = Convert.ToInt32(sr.ReadLine());
                // The line after the count and the one between the two lists are read and
                // discarded.
                sr.ReadLine();

                MapOrder[idx] = new int[numChannels];
                MapLocs[idx] = new int[numChannels];


                for (int chIdx = 0; chIdx < numChannels; chIdx++)
                {
                    MapOrder[idx][chIdx] = Convert.ToInt32(sr.ReadLine());
                }

                sr.ReadLine();

                for (int chIdx = 0; chIdx < numChannels; chIdx++)
                {
                    MapLocs[idx][chIdx] = Convert.ToInt32(sr.ReadLine());
                }
                sr.Close();
            }
        }


    }
}
