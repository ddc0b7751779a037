// The start program: does the engine's part for the game (its start-up scenes, the frames, typed input) and no more.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Lornevel.Start
{
    public static class Program
    {
        /// <summary>
        /// Frames that still run once standard input has ended (10 s at 30 frames a second);
        /// then the program quits.
        /// </summary>
        private const int FramesAfterEndOfInput = 300;

        public static int Main(string[] args)
        {
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = System.Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            EngineStandIn.PaceToRealTime = true;
            ScreenLog.Attach();
            StartScenes.Boot();

            int wait = 0;
            int framesLeft = -1;
            while (!EngineStandIn.IsQuitting)
            {
                EngineStandIn.RunFrame();
                ScreenLog.Update();
                if (wait > 0)
                {
                    wait--;
                    continue;
                }
                if (framesLeft >= 0)
                {
                    if (framesLeft-- == 0)
                    {
                        System.Console.WriteLine("[start] end of input: quitting");
                        EngineStandIn.Quit();
                    }
                    continue;
                }
                string next;
                if (lines.TryTake(out next))
                {
                    wait = Commands.Run(next);
                }
                else if (lines.IsCompleted)
                {
                    System.Console.WriteLine("[start] end of input: running " + FramesAfterEndOfInput + " more frames");
                    framesLeft = FramesAfterEndOfInput;
                }
            }
            return 0;
        }
    }
}
