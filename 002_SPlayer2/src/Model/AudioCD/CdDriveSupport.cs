using System;
using System.IO;
using System.Threading.Tasks;

namespace SPlayer2.Model.AudioCD;

/// <summary>
/// CDドライブのディスク挿入・取り出しを監視する
/// </summary>
internal class CdDriveSupport
{
    /// <summary>ポーリング間隔（ミリ秒）</summary>
    private const int POLLING_INTERVAL = 1000;

    private volatile bool _running;

    /// <summary>
    /// 監視中かどうか。CheckInject の開始時に true になり、false を設定すると次のポーリングで監視を終える
    /// </summary>
    public bool Running
    {
        get => _running;
        set => _running = value;
    }

    /// <summary>
    /// Running が true の間、1秒ごとにドライブの準備状態を調べ、ディスクが入ったら onChanged(true)、
    /// 無くなったら onChanged(false) を呼ぶ。開始時の状態は基準にするだけで通知しない。
    /// </summary>
    /// <remarks>
    /// 状態の取得はスレッドプールで行い、待機は呼び出し元の同期コンテキストへ戻るので、
    /// UIスレッドから呼べば onChanged もUIスレッドで呼ばれる。返る Task は監視が終わるまで完了しない。
    /// </remarks>
    /// <param name="driveName">ドライブ名（例: "D:\"）</param>
    /// <param name="onChanged">状態が変わった時に呼ぶ処理。true: 挿入 / false: 取り出し</param>
    public async Task CheckInject(string driveName, Action<bool> onChanged)
    {
        Running = true;
        var drive = new DriveInfo(driveName);
        // IsReady はディスクの回転待ちで時間がかかることがあるため、UIスレッドでは呼ばない
        bool ready = await Task.Run(() => drive.IsReady);
        while (Running)
        {
            await Task.Delay(POLLING_INTERVAL);
            if (!Running)
            {
                break;
            }
            bool now = await Task.Run(() => drive.IsReady);
            // 待っている間に停止された場合は通知しない
            if (Running && now != ready)
            {
                ready = now;
                onChanged(now);
            }
        }
    }
}
