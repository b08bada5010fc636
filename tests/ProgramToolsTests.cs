/*
 * Drives ProgramTools end to end through RadioLine. One test writes a sample configuration, checks
 * the bytes the radio stored, reads it back and compares; one sets a new password and checks which
 * passwords are then accepted; one runs with no radio and expects failure. Each test opens its own
 * line in a using block, so it is disposed even when an assertion fails.
 */
using System;
using System.Linq;
using Xunit;

namespace MELLATIA.Tests
{
    /// <summary>
    /// ProgramTools against the stand-in radio in stubs/, over a pseudo-terminal pair.
    /// </summary>
    public class ProgramToolsTests
    {
        private static readonly string[] tones = { "OFF", "88.5", "123.0", "D023N", "D754I" };

        private static AppDatas Sample()
        {
            AppDatas data = new AppDatas { Sql = 5, Tot = 2, Voice = 0, Beep = 0, SaveMode = 2, Compand = 1 };
            // Fills channels 1 to 15 with varied values; for i = 4 this gives "404.12500",
            // "434.00625", receive tone "D754I", transmit tone tones[1] "88.5", TxPower 1,
            // Bandwide 0, BusyLock 0 and Fhss 1.
            for (int i = 0; i < 15; i++)
            {
                CHInfoData ch = data.Chanlist[i];
                ch.RxFreq = (400 + i) + ".12500";
                ch.TxFreq = (430 + i) + ".00625";
                ch.RxCtsDcs = tones[i % 5];
                ch.TxCtsDcs = tones[(i + 2) % 5];
                ch.TxPower = i % 3;
                ch.Bandwide = i % 2;
                ch.BusyLock = i / 2 % 2;
                ch.Fhss = i / 3 % 2;
            }
            // Channel 1 as the protocol's comments give it; channel 8 with a break code;
            // channel 15 receive-only, as Read leaves it; channel 16 left empty.
            CHInfoData first = data.Chanlist[0];
            first.RxFreq = first.TxFreq = "446.00625";
            first.RxCtsDcs = "88.5";
            first.TxCtsDcs = "D023N";
            first.TxPower = 2;
            first.Bandwide = 1;
            first.BusyLock = 0;
            data.Chanlist[7].RxCtsDcs = data.Chanlist[7].TxCtsDcs = "OFF";
            data.Chanlist[7].BreakCode = "12AB3F";
            data.Chanlist[14].TxFreq = null;
            return data;
        }

        private static string Describe(CHInfoData c)
        {
            // Joining every channel field with "|" turns a channel into one string, so a failed
            // comparison shows which channel and field differ.
            return string.Join("|", c.RxFreq, c.TxFreq, c.RxCtsDcs, c.TxCtsDcs, c.TxPower, c.Bandwide, c.BusyLock, c.Fhss, c.BreakCode);
        }

        private static string Hex(byte[] memory, int address)
        {
            return BitConverter.ToString(memory, address, 16);
        }

        [Fact]
        public void WriteThenReadBringsBackChannelsAndSettings()
        {
            AppDatas sent = Sample();
            AppDatas read;
            using (RadioLine line = new RadioLine(true))
            {
                Assert.Equal(PROGRAM_RESULT.SUCCESS, line.Do(PROGRAM_TYPE.WRITE, sent, ""));
                // The first 16 stored bytes at 0x0000 and 0x0100 must match fixed patterns, so a
                // change in how Write encodes a channel or the settings fails here even if Read
                // would still decode it.
                Assert.Equal("25-06-60-44-25-06-60-44-85-08-23-80-0A-00-FF-FF", Hex(line.Radio.Memory, 0x0000));
                Assert.Equal("05-02-00-00-00-02-00-00-04-FF-01-FF-FF-FF-FF-FF", Hex(line.Radio.Memory, 0x0100));
                Assert.Equal(PROGRAM_RESULT.SUCCESS, line.Do(PROGRAM_TYPE.READ, null, ""));
                read = line.LastRead;
            }

            Assert.Equal(sent.Chanlist.Take(15).Select(Describe), read.Chanlist.Take(15).Select(Describe));
            // Channel 16 was never filled, so after reading it has no receive frequency and its
            // receive tone comes back as "OFF".
            Assert.Null(read.Chanlist[15].RxFreq);
            Assert.Equal("OFF", read.Chanlist[15].RxCtsDcs);
            Assert.Equal(new[] { 5, 2, 0, 0, 2, 1 }, new[] { read.Sql, read.Tot, read.Voice, read.Beep, read.SaveMode, read.Compand });
        }

        [Fact]
        public void NewPasswordRefusesOldOneAndAcceptsItself()
        {
            using (RadioLine line = new RadioLine(true))
            {
                // The empty password opens the radio and "4711" is passed as the new one with the
                // flag set; afterwards both the empty password and "4712" are refused, while
                // "4711" works.
                Assert.Equal(PROGRAM_RESULT.SUCCESS, line.Do(PROGRAM_TYPE.WRITE, Sample(), "", "4711", true));
                Assert.Equal(PROGRAM_RESULT.PWD_ERROR, line.Do(PROGRAM_TYPE.READ, null, ""));
                Assert.Equal(PROGRAM_RESULT.PWD_ERROR, line.Do(PROGRAM_TYPE.WRITE, Sample(), "4712"));
                Assert.Equal(PROGRAM_RESULT.SUCCESS, line.Do(PROGRAM_TYPE.READ, null, "4711"));
            }
        }

        [Fact]
        public void NoRadioOnTheLineFails()
        {
            using (RadioLine line = new RadioLine(false))
            {
                Assert.Equal(PROGRAM_RESULT.FAILURE, line.Do(PROGRAM_TYPE.READ, null, ""));
            }
        }
    }
}
