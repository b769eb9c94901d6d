/*
 * Drives LineDisPosCom against a temporary file named by API_COM1, so the bytes it sends to port 1
 * can be read back. xUnit builds a fresh instance per test, giving each test its own file and
 * control; Dispose deletes the file.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Pritalia.BSLineDis.Tests
{
    // The stand-in of stubs/api_com.c holds one port per process: these tests stay in one class.
    public class DisplayTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName leaves the file empty until the control writes to it.
        /// </summary>
        private readonly string display = Path.GetTempFileName();
        private readonly IComObject control = new LineDisPosCom();

        public DisplayTests()
        {
            Environment.SetEnvironmentVariable("API_COM1", display);
        }

        public void Dispose()
        {
            File.Delete(display);
        }

        private string Shown()
        {
            return Encoding.ASCII.GetString(File.ReadAllBytes(display));
        }

        [Fact]
        public void DisPriceShowsPriceThenTotal()
        {
            Assert.True(control.InitPos("1,9600,0"));
            Assert.True(control.DisPrice("3.5,10"));
            // The values 3.5 and 10 come out with two decimals, as 3.50 and 10.00.
            Assert.Equal("\f\u001bs1\u001bQA3.50\r\f\u001bs2\u001bQA10.00\r", Shown());
        }

        [Fact]
        public void SendCommandShowsTotalCashAndChange()
        {
            Assert.True(control.InitPos("1,9600,0"));
            Assert.True(control.SendCommand("12.5,20,7.5"));
            Assert.Equal("\f\u001bs2\u001bQA12.50\r\u001bs3\u001bQA20.00\r\u001bs4\u001bQA7.50\r", Shown());
        }

        [Fact]
        public void DisposeClosesThePort()
        {
            Assert.True(control.InitPos("1,9600,0"));
            control.SendCommand("12.5,20,7.5");
            // The bytes are captured before Dispose, so the test can show that the send after it
            // adds nothing.
            string shown = Shown();
            Assert.True(control.Dispose());
            control.SendCommand("12.5,20,7.5");
            Assert.NotEqual("", shown);
            Assert.Equal(shown, Shown());
        }

        [Fact]
        public void BadArgumentsReachNoDisplay()
        {
            Assert.False(control.InitPos("1"));
            Assert.False(new LineDisPosCom().SendCommand("12.5,20,7.5"));
            // A path below a regular file cannot be opened, so port 2 fails to open.
            Environment.SetEnvironmentVariable("API_COM2", display + "/none");
            Assert.False(control.InitPos("2,9600,0"));
            Assert.False(control.SendCommand("12.5,20,7.5"));
            Assert.True(control.InitPos("1,9600,0"));
            // The empty cash field makes this send write nothing, even with port 1 open.
            control.SendCommand("12.5,,7.5");
            Assert.Equal("", Shown());
        }
    }
}
