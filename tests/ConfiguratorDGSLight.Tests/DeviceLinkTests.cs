/*
 * Calls my_modbus directly. The tests cover an archive read over the serial port that gets no
 * answer, and register reads and writes over UDP against a peer that answers once and returns the
 * request it got.
 */
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>The Modbus master's archive read on the serial port and its register access over UDP.</summary>
    public class DeviceLinkTests
    {
        [Fact]
        public void ArchiveReadWithoutAnswerFails()
        {
            // The device is started so that the serial port path exists for Open.
            using (new Device())
            {
                var mb = new My_modbus.my_modbus();
                Assert.True(mb.Open(Device.PORT, 9600, 8, Parity.None, StopBits.One, 300, 300));
                string[] records = new string[100];
                // With no answer, the read returns false and modbusStatus names portion 1.
                Assert.False(mb.read_arhive(1, ref records, 500));
                Assert.Equal("Ошибка чтения порции 1", mb.modbusStatus);
                mb.Close();
            }
        }

        /// <summary>A peer on this machine: answers one request with answer and hands back the request.</summary>
        static Task<byte[]> Peer(UdpClient peer, byte[] answer)
        {
            return Task.Run(() =>
            {
                IPEndPoint from = null;
                byte[] request = peer.Receive(ref from);
                peer.Send(answer, answer.Length, from);
                return request;
            });
        }

        [Fact]
        public void RegistersOverUdp()
        {
            // Binding to port 0 lets the system pick a free port, which is read back on the next
            // line.
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
                var mb = new My_modbus.my_modbus();

                // Registers come high byte first after the header, function code and byte count.
                var read = Peer(peer, new byte[] { 0, 0, 0, 0, 0, 7, 1, 3, 4, 0x01, 0x02, 0xFF, 0xFE });
                short[] values = new short[2];
                Assert.True(mb.ReadReg("127.0.0.1", port, 1, 10, 2, ref values, 3, "", true));
                // 0xFFFE read as a signed short is -2.
                Assert.Equal(new short[] { 0x0102, -2 }, values);
                // Byte 7 of the request, after the 6-byte header and the unit byte, is the
                // function code, 3 for a read.
                Assert.Equal(3, read.Result[7]);

                var write = Peer(peer, new byte[12]);
                Assert.True(mb.WriteReg("127.0.0.1", port, 1, 10, 1, new short[] { 5 }, true));
                // After the header come unit 1, function 16, start 10, count 1, byte count 2 and
                // value 5, with each 16-bit field high byte first.
                Assert.Equal(new byte[] { 1, 16, 0, 10, 0, 1, 2, 0, 5 }, write.Result.Skip(6).Take(9).ToArray());

                var group = Peer(peer, new byte[12]);
                Assert.True(mb.WriteGroupReg("127.0.0.1", port, 1, 10, 1, new short[] { 5 }, true));
                Assert.Equal(16, group.Result[7]);
            }
        }
    }
}
