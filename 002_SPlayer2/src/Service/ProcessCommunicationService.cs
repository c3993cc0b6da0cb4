/*
 * Passes file arguments from later-started processes to the first process through names shared
 * across processes. A memory-mapped buffer holds the pending files as a 4-byte length followed by
 * UTF-8 JSON. A mutex guards that buffer, and an auto-reset event wakes the reader. The writer
 * appends to whatever is still unread, rewrites the buffer, then signals. The reader loops
 * forever: it waits, takes everything under the mutex and zeroes the length. It then calls
 * onReceived with one model instance that keeps gaining items, so any clearing is left to the
 * callback.
 */
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text.Json;
using SPlayer2.Model.Communication;

namespace SPlayer2.Service;

/// <summary>
/// 後から起動したプロセスのコマンドライン引数（ファイル）を、最初のプロセスへ渡すサービス。
/// 名前付きメモリマップトファイルに「長さ(int) + JSON」で未処理のファイル一覧を置き、
/// 名前付きイベントで最初のプロセスに知らせます。
/// </summary>
internal class ProcessCommunicationService
{
    private const string MMF_NAME = "SPlayer2_CommunicationMMF";
    private const string EVENT_NAME = "SPlayer2_CommunicationEvent";
    private const string MUTEX_NAME = "SPlayer2_CommunicationMutex";
    /// <summary>
    /// The mapping is 1 MiB; the first 4 bytes hold the length, and the JSON starts right after
    /// them.
    /// </summary>
    private const long MMF_SIZE = 1024 * 1024;

    /// <summary>
    /// 最初のプロセスが受信を待ち続けます。受信のたびに同じモデルへ詰めて onReceived を呼びます。
    /// </summary>
    public async Task ReadMMF(Func<CommunicationModel, Task> onReceived)
    {
        using var mmf = MemoryMappedFile.CreateOrOpen(MMF_NAME, MMF_SIZE);
        using var received = new EventWaitHandle(false, EventResetMode.AutoReset, EVENT_NAME);
        using var mutex = new Mutex(false, MUTEX_NAME);
        CommunicationModel model = new() { Items = [] };
        while (true)
        {
            // The blocking wait runs on a pool thread so the caller's thread is not held. Several
            // Sets before one wait wake it only once, which is enough because every pending item
            // is read in one pass.
            await Task.Run(() => received.WaitOne());

            mutex.WaitOne();
            try
            {
                using var accessor = mmf.CreateViewAccessor();
                model.Items!.AddRange(Read(accessor));
                // Setting the length to zero marks the buffer as consumed, so the next writer
                // starts from an empty list instead of resending these items.
                accessor.Write(0, 0);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
            // The callback runs after the mutex is released, so writers are not blocked while the
            // files are handled.
            await onReceived(model);
        }
    }

    /// <summary>
    /// 後から起動したプロセスが、引数のファイル（先頭のプログラムパスを除く）を最初のプロセスへ渡します。
    /// </summary>
    public async Task WriteMMF(string[] commandLineArgs)
    {
        await Task.Run(() =>
        {
            using var mmf = MemoryMappedFile.CreateOrOpen(MMF_NAME, MMF_SIZE);
            using var received = new EventWaitHandle(false, EventResetMode.AutoReset, EVENT_NAME);
            using var mutex = new Mutex(false, MUTEX_NAME);
            mutex.WaitOne();
            try
            {
                using var accessor = mmf.CreateViewAccessor();
                // 最初のプロセスがまだ読んでいない分に続けて書きます。
                List<CommunicationItem> items = Read(accessor);
                // Skip(1) drops the program path. GetFullPath resolves relative paths against this
                // process's current directory, because the first process may have a different one.
                items.AddRange(commandLineArgs.Skip(1).Select(a => new CommunicationItem() { FilePath = Path.GetFullPath(a) }));
                byte[] data = JsonSerializer.SerializeToUtf8Bytes(items);
                accessor.Write(0, data.Length);
                accessor.WriteArray(sizeof(int), data, 0, data.Length);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
            // The event is signalled only after the mutex is released, so the woken reader can
            // take the mutex at once.
            received.Set();
        });
    }

    /// <summary>
    /// 未処理のファイル一覧を読みます。
    /// </summary>
    private static List<CommunicationItem> Read(MemoryMappedViewAccessor accessor)
    {
        // A length of zero or less means nothing is pending, for example right after the reader
        // has cleared the buffer.
        int length = accessor.ReadInt32(0);
        if (length <= 0)
        {
            return [];
        }
        byte[] data = new byte[length];
        accessor.ReadArray(sizeof(int), data, 0, length);
        return JsonSerializer.Deserialize<List<CommunicationItem>>(data) ?? [];
    }
}
