/*
 * Tests GLLConfigurationChangedEventArgs in two ways. A handler called through the
 * GLLConfigurationChangedEvent delegate must see every constructor value and the very array passed
 * in. The args must also keep equal values after a DataContractSerializer write and read.
 */
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace EASE.DLLInterfaces.SoundSource.Tests
{
    public class EventArgsTests
    {
        [Fact]
        public void HandlerGetsEveryValueAndTheSameArray()
        {
            byte[] configuration = { 1, 2, 3 };
            GLLConfigurationChangedEventArgs received = null;
            GLLConfigurationChangedEvent handler = (sender, e) => received = e;

            handler(this, new GLLConfigurationChangedEventArgs(ChangedStatus.Drag, true, 7, configuration, 65001));

            Assert.Equal(ChangedStatus.Drag, received.Status);
            Assert.True(received.FromHandle);
            Assert.Equal(7, received.HandleNum);
            // Same checks reference identity, proving the args hold the caller's array rather than
            // a copy.
            Assert.Same(configuration, received.Configuration);
            Assert.Equal(65001, received.Encoding);
        }

        [Fact]
        public void ArgsRoundTripThroughSerialization()
        {
            var serializer = new DataContractSerializer(typeof(GLLConfigurationChangedEventArgs));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new GLLConfigurationChangedEventArgs(ChangedStatus.FromGUI, true, 4, new byte[] { 9, 8 }, 2));
            // Rewinds the stream so ReadObject starts at the beginning of what WriteObject wrote.
            stream.Position = 0;

            var copy = (GLLConfigurationChangedEventArgs)serializer.ReadObject(stream);

            Assert.Equal(ChangedStatus.FromGUI, copy.Status);
            Assert.True(copy.FromHandle);
            Assert.Equal(4, copy.HandleNum);
            // Equal compares the contents, because the deserialized args carry a newly built
            // array.
            Assert.Equal(new byte[] { 9, 8 }, copy.Configuration);
            Assert.Equal(2, copy.Encoding);
        }
    }
}
