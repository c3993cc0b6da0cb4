/*
 * Runs MP3StreamingService against small local TCP servers that answer in the ICY reply format.
 * Checks that the stream title is read from the inline metadata, that a station started while the
 * previous one is shutting down still gets its data, that a title request without metadata is
 * closed, and that an unreachable address raises the localized streaming error. Serve accepts
 * connections until its listener is stopped and answers each one on its own task. Each test
 * completes a TaskCompletionSource to end the audio reply, awaits the StreamMp3 task, then stops
 * the listener and awaits Serve so no server task outlives the test.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using SPlayer2.Model.AppException;
using SPlayer2.Service;

namespace SPlayer2.Tests;

public class StreamingTests
{
    /// <summary>
    /// Port 0 lets the system choose a free port; stopping the listener releases it, so nothing is
    /// listening there when the test connects.
    /// </summary>
    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Uses the port the listener actually got, since the listeners start on port 0.
    /// </summary>
    static string Url(TcpListener listener) => $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/stream";

    /// <summary>
    /// A SHOUTcast-style station on 127.0.0.1 that answers "ICY 200 OK": a request with "Icy-MetaData: 1" gets 16 bytes
    /// of audio and then the metadata block, whose second half comes a moment later (with no <paramref name="title"/>,
    /// no icy-metaint and no block, and <paramref name="titleRequestClosed"/> is set once the player closes that request);
    /// the audio request gets, after <paramref name="beforeAudio"/>, bytes that hold no MP3 frame, until <paramref name="endAudio"/>.
    /// </summary>
    static async Task Serve(TcpListener listener, string? title, Task endAudio, Func<Task>? beforeAudio = null,
        TaskCompletionSource? titleRequestClosed = null)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                // Stopping the listener makes the accept throw, which ends the loop, so awaiting
                // Serve completes after Stop.
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            // Each client is served on its own task, so the loop can accept the player's next
            // request while this one is still open.
            _ = Task.Run(async () =>
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var request = "";
                    var buffer = new byte[1024];
                    // Reads until the blank line that ends the request headers, or until the peer
                    // closes.
                    for (int read; !request.Contains("\r\n\r\n") && (read = await stream.ReadAsync(buffer)) > 0;)
                    {
                        request += Encoding.ASCII.GetString(buffer, 0, read);
                    }
                    // With no title there is no icy-metaint header and no block. The loop then
                    // reads until the player closes the connection, which is the only way
                    // titleRequestClosed completes.
                    if (request.Contains("Icy-MetaData: 1") && title is null)
                    {
                        await stream.WriteAsync("ICY 200 OK\r\n\r\n\0\0\0\0"u8.ToArray());
                        while (await stream.ReadAsync(buffer) > 0)
                        {
                        }
                        titleRequestClosed!.SetResult();
                    }
                    else if (request.Contains("Icy-MetaData: 1"))
                    {
                        var meta = Encoding.UTF8.GetBytes($"StreamTitle='{title}';StreamUrl='';");
                        // Rounds up to a multiple of 16 with zero padding; for example, 40 bytes
                        // gives (40 + 15) / 16 * 16 = 48.
                        var block = new byte[(meta.Length + 15) / 16 * 16];
                        meta.CopyTo(block, 0);
                        // Sends 16 zero audio bytes to match icy-metaint 16, then one length byte
                        // counting 16-byte units (48 bytes gives 3), then the first half of the
                        // block.
                        await stream.WriteAsync((byte[])[.. "ICY 200 OK\r\nicy-metaint: 16\r\n\r\n"u8, .. new byte[16], (byte)(block.Length / 16), .. block[..(block.Length / 2)]]);
                        // The pause splits the block across reads, so the player must assemble one
                        // metadata block from more than one read.
                        await Task.Delay(200);
                        await stream.WriteAsync(block[(block.Length / 2)..]);
                    }
                    else
                    {
                        // The optional hook holds back the audio reply until the test allows it.
                        await (beforeAudio?.Invoke() ?? Task.CompletedTask);
                        await stream.WriteAsync("ICY 200 OK\r\n\r\n\0\0\0\0"u8.ToArray());
                        // Holds the connection open until the test completes endAudio; leaving the
                        // using block then closes the client, which ends the player's stream.
                        await endAudio;
                    }
                }
            });
        }
    }

    [Fact]
    public async Task StreamTitleComesFromTheIcyMetadata()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var endAudio = new TaskCompletionSource();
        var server = Serve(listener, "歌手 - 曲名", endAudio.Task);

        var service = new MP3StreamingService();
        var title = new TaskCompletionSource<string?>();
        service.ArtistTitleChangeEvent += (_, e) => title.TrySetResult(e.ArtistTitle);
        var streaming = service.StreamMp3(Url(listener));

        Assert.Equal("歌手 - 曲名", await title.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        // Ending the audio lets StreamMp3 finish, after which IsExit must be true.
        endAudio.SetResult();
        await streaming.WaitAsync(TimeSpan.FromSeconds(20));
        Assert.True(service.IsExit);
        listener.Stop();
        await server;
    }

    [Fact]
    public async Task AStationStartedWhileTheLastOneEndsKeepsItsConnection()
    {
        var first = new TcpListener(IPAddress.Loopback, 0);
        first.Start();
        var endFirst = new TaskCompletionSource();
        var firstServer = Serve(first, "前の局", endFirst.Task);
        var firstService = new MP3StreamingService();
        var firstTitle = new TaskCompletionSource<string?>();
        firstService.ArtistTitleChangeEvent += (_, e) => firstTitle.TrySetResult(e.ArtistTitle);
        var firstStreaming = firstService.StreamMp3(Url(first));
        await firstTitle.Task.WaitAsync(TimeSpan.FromSeconds(20));
        // Asks the first service to stop while its audio connection is still held open, because
        // endFirst is not yet set.
        firstService.EndStream();

        // The next station answers only once the first stream has wound down.
        var next = new TcpListener(IPAddress.Loopback, 0);
        next.Start();
        var endNext = new TaskCompletionSource();
        var nextServer = Serve(next, "次の局", endNext.Task, async () =>
        {
            // Setting endFirst closes the first station's audio connection, and awaiting
            // firstStreaming keeps the next reply back until the first StreamMp3 task has
            // completed. The second service's connection therefore stays open across the whole
            // teardown of the first.
            endFirst.SetResult();
            await firstStreaming;
        });
        var nextService = new MP3StreamingService();
        var nextTitle = new TaskCompletionSource<string?>();
        nextService.ArtistTitleChangeEvent += (_, e) => nextTitle.TrySetResult(e.ArtistTitle);
        var nextStreaming = Task.Run(() => nextService.StreamMp3(Url(next)));

        // The title arriving shows the second service's connection survived the first one's
        // ending.
        Assert.Equal("次の局", await nextTitle.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        endNext.SetResult();
        await nextStreaming.WaitAsync(TimeSpan.FromSeconds(20));
        first.Stop();
        next.Stop();
        // Each Serve returns only after its listener is stopped, so both are stopped before
        // waiting on them.
        await Task.WhenAll(firstServer, nextServer);
    }

    [Fact]
    public async Task AStationWithoutTitlesHasItsTitleRequestClosed()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var endAudio = new TaskCompletionSource();
        var titleRequestClosed = new TaskCompletionSource();
        var server = Serve(listener, null, endAudio.Task, titleRequestClosed: titleRequestClosed);

        var streaming = new MP3StreamingService().StreamMp3(Url(listener));
        // This completes only when the player closes the title connection; if it never does, the
        // 20-second wait fails the test.
        await titleRequestClosed.Task.WaitAsync(TimeSpan.FromSeconds(20));
        endAudio.SetResult();
        await streaming.WaitAsync(TimeSpan.FromSeconds(20));
        listener.Stop();
        await server;
    }

    [Fact]
    public async Task AStationThatCannotBeReachedGivesTheStreamingError()
    {
        // FreePort gives a port that nothing listens on. The expected message is the
        // MP3StreamingServiceError text that RalneNexUtilTests also reads from the language file.
        var error = await Assert.ThrowsAsync<LightException>(() => new MP3StreamingService().StreamMp3($"http://127.0.0.1:{FreePort()}/stream"));
        Assert.Equal("ネットワークストリームに接続できませんでした。", error.Message);
    }
}
