using RalneNex.Util;

namespace SPlayer2.Tests;

public class RalneNexUtilTests
{
    public class Sample
    {
        public string? Name { get; set; }
        public List<int> Values { get; set; } = [];
    }

    [Fact]
    public void XmlOutUtilReadsBackWhatItWrote()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            XmlOutUtil.WriteXml(path, new Sample { Name = "曲名", Values = [1, 2, 3] });
            var read = XmlOutUtil.ReadXml<Sample>(path);
            Assert.Equal("曲名", read.Name);
            Assert.Equal([1, 2, 3], read.Values);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public async Task CryptUtilHashesKnownBytes()
    {
        using var stream = new MemoryStream("abc"u8.ToArray());
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", await CryptUtil.CalcSha256Async(stream));
    }
}
