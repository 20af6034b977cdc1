/*
 * Writes two unique lines through the shared log and checks that the last two lines of the log
 * file carry a timestamp, the level and each message, in order.
 */
using System;
using System.IO;
using System.Linq;
using LogServices;
using Xunit;

namespace SyveNor.Tests
{
    public class LogTests
    {
        [Fact]
        public void LogThisAppendsTimedLinesWithLevelToLogFile()
        {
            string first = "first " + Guid.NewGuid(), second = "second " + Guid.NewGuid();
            Log.LogThis(first, eloglevel.trace);
            Log.LogThis(second, eloglevel.trace);
            string[] last = File.ReadAllLines(Log.LogPath).Reverse().Take(2).Reverse().ToArray();
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d trace " + first + "$", last[0]);
            Assert.EndsWith(" trace " + second, last[1]);
        }
    }
}
