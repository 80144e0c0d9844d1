using System.Net;
using SecurityModel.Plugin.Library.messerver;
using Xunit;

namespace SecurityModel.Tests
{
    public class SampleServiceTests
    {
        [Fact]
        public void RunsASample_reaches_the_service_named_by_the_setting()
        {
            // This test needs a live service at the configured URL that echoes with this prefix.
            SampleService sample = new SampleService();

            Assert.Equal("RunsASample ran with: this is a test", sample.RunsASample("this is a test"));
        }

        [Fact]
        public void RunsASample_with_nothing_listening_throws_a_WebException()
        {
            SampleService sample = new SampleService();
            // Nothing is expected to listen on port 1, so the connection fails.
            sample.Url = "http://localhost:1/sampleservice.asmx";

            Assert.Throws<WebException>(() => sample.RunsASample("this is a test"));
        }
    }
}
