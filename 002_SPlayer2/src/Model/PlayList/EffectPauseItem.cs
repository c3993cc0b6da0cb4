/*
 * A playlist effect that calls the shared player's Pause, waits about PauseTime seconds, then
 * calls Pause again unless CancelEffect raised the flag meanwhile.
 */
using SPlayer2.Model.Player;
using System.Threading.Tasks;

namespace SPlayer2.Model.PlayList;

public class EffectPauseItem : AbstractEffectItem
{
    private readonly AudioPlayer _player = AudioPlayer.GetInstance();
    private const int PAUSE_TIME = 1000;
    private bool _cancelPause;
    private double _pauseTime;

    public double PauseTime
    {
        get => _pauseTime;
        set
        {
            _pauseTime = value;
            RaisePropertyChanged("PauseTime");
        }
    }


    public override void CancelEffect()
    {
        _cancelPause = true;
    }

    public override async Task ExecuteEffect()
    {
        _cancelPause = false;
        _player.Pause();
        // Convert.ToInt64 rounds to the nearest even number, so 2.5 gives two one-second waits and
        // zero or less gives none.
        long max = System.Convert.ToInt64(this.PauseTime);
        for (int cnt = 0; cnt < max; cnt++)
        {
            await Task.Delay(PAUSE_TIME);
            // The flag is checked only after each full second.
            if (_cancelPause)
            {
                break;
            }
        }

        if (!_cancelPause)
        {
            _player.Pause();
        }
    }
}
