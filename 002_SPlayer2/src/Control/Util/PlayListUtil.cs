/*
 * Navigates and edits a playlist whose entries are either play items (tracks) or effect items
 * attached to a track, and builds effect items from modal editor windows. Items are found mainly
 * by KanriNo: a track's play item is looked up at TrackNo × 10000 and the next track at the next
 * multiple, so moving between tracks is plain arithmetic on that number. Effects are matched by
 * TrackNo and EffectNo instead. Every method reads the controller's shared PlayList, and the
 * editing methods also set viewModel.SelectedItem or fields of the effect item passed in. The
 * Set*Effect methods share one flow: resolve the selection to its track, open the editor window,
 * and on OK copy the window's values into the item, picking a free EffectNo for a new one.
 */
using RalneNex.Util;
using SPlayer2.Control.Logic;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.PlayList;
using SPlayer2.Util;
using SPlayer2.View.Effect;
using SPlayer2.ViewModel;
using SPlayer2.ViewModel.Effect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SPlayer2.Control.Util
{
    /// <summary>
    /// Holds no state of its own; every method works on the PlayList of the controller passed in.
    /// </summary>
    class PlayListUtil
    {
        /// <summary>
        /// KanriNo distance between consecutive tracks. Track n's play item is looked up at n ×
        /// 10000, so track 3 is 30000 and the next track is 40000. The numbers in between are the
        /// ones probed for that track's effect items.
        /// </summary>
        private const uint KANRI_ONE_TRACK = 10000;
        /// <summary>
        /// Lowest KanriNo a track can have. GetPreviousMusic returns null once the computed
        /// previous number falls below it; from track 1 (10000) that number would be 0.
        /// </summary>
        private const uint KANRI_START_TRACK = 10000;

        /// <summary>
        /// Multiplier turning the track length in microseconds into 100-nanosecond TimeSpan ticks,
        /// the unit later formatted with TicksToTime. For example, 1 s = 1,000,000 µs becomes
        /// 10,000,000.
        /// </summary>
        private const int AUDIO_LENGTH_COEFFICIENT = 10;
        /// <summary>
        /// Divisor for the slider tick spacing: the window gets one tenth of the audio length, so
        /// its scale has ten steps.
        /// </summary>
        private const int TICK_FREQUENCY_COEFFICIENT = 10;

        /// <summary>
        /// Message keys for XmlMessageUtil.GetMessageAsAid. The TITLE keys receive the replacement
        /// values built in each Set*Effect method; the NAME keys receive none.
        /// </summary>
        private const string PAUSE_EFFECT_TITLE = "PauseEffectTitle";
        private const string PAUSE_EFFECT_NAME = "PauseEffectName";

        private const string BALANCE_EFFECT_TITLE = "BalanceEffectTitle";
        private const string BALANCE_EFFECT_NAME = "BalanceEffectName";

        private const string EQUALIZER_EFFECT_TITLE = "EqualizerEffectTitle";
        private const string EQUALIZER_EFFECT_NAME = "EqualizerEffectName";

        private const string JUMP_EFFECT_TITLE = "JumpEffectTitle";
        private const string JUMP_EFFECT_NAME = "JumpEffectName";

        private const string VOLUME_EFFECT_TITLE = "VolumeEffectTitle";
        private const string VOLUME_EFFECT_NAME = "VolumeEffectName";

        /// <summary>
        /// Offsets added to EffectNo when looking for the neighbouring effect of the same track.
        /// </summary>
        private const int NEXT_ITEM = 1;
        private const int PREV_ITEM = -1;

        /// <summary>
        /// 現在の項目から次の項目を取得する
        /// </summary>
        public static AbstractPlayItem GetNextMusic(MainWindowController controller, AbstractItem CurrentItem)
        {
            // A null current item or an unloaded list gives null rather than an exception.
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                // An effect item has no place in the sequence of tracks, so it is first replaced
                // by its track's play item, found at TrackNo × 10000. First throws if no item has
                // that number.
                if (CurrentItem is AbstractEffectItem)
                {
                    uint? targetKanriNo = (CurrentItem as AbstractEffectItem).TrackNo * PlayListUtil.KANRI_ONE_TRACK;
                    CurrentItem = (AbstractPlayItem)controller.PlayList.Items.First(model => model.KanriNo == targetKanriNo);
                }

                // The next track is exactly 10000 higher, e.g. 30000 → 40000. On the last track no
                // item has that number, so FirstOrDefault yields null.
                uint nextKanriNo = CurrentItem.KanriNo + PlayListUtil.KANRI_ONE_TRACK;
                return (AbstractPlayItem)controller.PlayList.Items.FirstOrDefault(model => model.KanriNo == nextKanriNo);
            }

            return null;
        }

        /// <summary>
        /// Chooses the next track according to the view model's shuffle flag. In order mode it
        /// defers to the overload above; in shuffle mode it picks a random track not yet played in
        /// this round.
        /// </summary>
        public static AbstractPlayItem GetNextMusic(MainWindowController controller, MainWindowViewModel model)
        {
            if (model.IsShuffleTrack)
            {
                // The current track (or the track owning a selected effect) is marked played
                // before the pick, so it cannot be drawn again in the same round.
                var playItem = PlayListUtil.GetCurrentMusic(controller, model.SelectedItem); // シャッフル処理
                if (playItem != null)
                {
                    playItem.IsShufflePlayed = true;
                }

                PlayListModel playlist = controller.PlayList;
                if(playlist != null && playlist.Items != null)
                {
                    var shufflePalyed = playlist.GetShufflePlayedItems();
                    // Compares the played items with the number of play items only, because Items
                    // also holds effect items. For example, with 5 tracks all marked played the
                    // counts match and the round resets.
                    if (shufflePalyed.Count == playlist.Items.Count(item => item is AbstractPlayItem))
                    {
                        // 全て演奏していた場合は、シャッフルのステータスを初期化（全て演奏していないに戻す） 
                        playlist.SetShufflePlayedInitialize();
                        // Returning null after the reset tells the caller the round is over. The
                        // next call starts fresh, with only the then-current track marked played.
                        return null;
                    }
                    else
                    {
                        var shuffleNoPalyed = playlist.GetShuffleNoPlayedItems();
                        // A new Random is created on every call. The index range is [0, Count), so
                        // with 3 unplayed tracks the index is 0, 1 or 2.
                        var random = new Random();

                        if (shuffleNoPalyed.Count > 0)
                        {
                            var index = random.Next(0, shuffleNoPalyed.Count);
                            return shuffleNoPalyed[index];
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    // エラー対応
                    return null;
                }
            }
            else
            {
                // Shuffle off: plain KanriNo step from the selected item.
                return PlayListUtil.GetNextMusic(controller, model.SelectedItem);
            }
        }

        /// <summary>
        /// 現在の項目から前の項目を取得する
        /// </summary>
        public static AbstractPlayItem GetPreviousMusic(MainWindowController controller, AbstractItem CurrentItem)
        {
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                if (CurrentItem is AbstractEffectItem)
                {
                    // As in GetNextMusic, an effect is first mapped to its track's play item at
                    // TrackNo × 10000.
                    uint? targetKanriNo = (CurrentItem as AbstractEffectItem).TrackNo * PlayListUtil.KANRI_ONE_TRACK;
                    CurrentItem = (AbstractPlayItem)controller.PlayList.Items.First(model => model.KanriNo == targetKanriNo);
                }

                // Steps back one track, e.g. 30000 → 20000. From the first track, 10000 − 10000 =
                // 0, which fails the check below and yields null.
                uint previousKanriNo = CurrentItem.KanriNo - PlayListUtil.KANRI_ONE_TRACK;
                if (PlayListUtil.KANRI_START_TRACK <= previousKanriNo)
                {
                    // FirstOrDefault gives null when no item holds that number.
                    return (AbstractPlayItem)controller.PlayList.Items.FirstOrDefault(model => model.KanriNo == previousKanriNo);
                }
            }

            return null;
        }

        /// <summary>
        /// 現在の再生項目を取得する
        /// </summary>
        public static AbstractPlayItem GetCurrentMusic(MainWindowController controller, AbstractItem CurrentItem)
        {
            // Resolves the selected row to the track it belongs to. A play item is returned as is;
            // an effect item yields the play item whose KanriNo is its TrackNo × 10000, e.g. an
            // effect of track 4 maps to item 40000. The shuffle path and every Set*Effect method
            // rely on this.
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                if (CurrentItem is AbstractEffectItem)
                {
                    uint? targetKanriNo = (CurrentItem as AbstractEffectItem).TrackNo * PlayListUtil.KANRI_ONE_TRACK;
                    return (AbstractPlayItem)controller.PlayList.Items.First(model => model.KanriNo == targetKanriNo);
                }
                else
                {
                    return (AbstractPlayItem)CurrentItem;
                }
            }

            return null;
        }

        /// <summary>
        /// 音楽の最初のエフェクトを取得する
        /// </summary>
        public static AbstractEffectItem GetFirstEffect(MainWindowController controller, AbstractPlayItem CurrentItem)
        {
            // Returns the first effect with the same TrackNo in the current order of Items, which
            // is not necessarily the lowest EffectNo. Returns null when the track has no effects.
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                return (AbstractEffectItem)controller.PlayList.Items.FirstOrDefault(model =>
                {
                    if (model is AbstractEffectItem)
                    {
                        return (model as AbstractEffectItem).TrackNo == CurrentItem.TrackNo;
                    }
                    return false;

                });

            }

            return null;
        }

        /// <summary>
        /// Finds the effect of the same track whose EffectNo is one higher, e.g. 2 → 3. Returns
        /// null when the current effect is the last one or the list is not loaded.
        /// </summary>
        public static AbstractEffectItem GetNextEffect(MainWindowController controller, AbstractEffectItem CurrentItem)
        {
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                return (AbstractEffectItem)controller.PlayList.Items.FirstOrDefault(model =>
                {
                    if (model is AbstractEffectItem)
                    {
                        return (model as AbstractEffectItem).TrackNo == CurrentItem.TrackNo
                            && (model as AbstractEffectItem).EffectNo == CurrentItem.EffectNo + NEXT_ITEM;
                    }
                    return false;

                });
            }

            return null;
        }

        /// <summary>
        /// Works like GetNextEffect but looks for the EffectNo one lower, e.g. 3 → 2.
        /// </summary>
        public static AbstractEffectItem GetPreviousEffect(MainWindowController controller, AbstractEffectItem CurrentItem)
        {
            if (CurrentItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                return (AbstractEffectItem)controller.PlayList.Items.FirstOrDefault(model =>
                {
                    if (model is AbstractEffectItem)
                    {
                        return (model as AbstractEffectItem).TrackNo == CurrentItem.TrackNo
                            && (model as AbstractEffectItem).EffectNo == CurrentItem.EffectNo + PREV_ITEM;
                    }
                    return false;

                });
            }

            return null;
        }


        /// <summary>
        /// Returns the item just before CurrentItem in the list as sorted by KanriNo through
        /// PlayListRW.SortPlayListkanriNo, comparing by reference. Returns null if CurrentItem is
        /// first or not in the list. RemoveItem calls it before removing, because afterwards the
        /// item can no longer be found.
        /// </summary>
        private static AbstractItem GetPreviousItem(MainWindowController controller, AbstractItem CurrentItem)
        {
            List<AbstractItem> allItems = PlayListRW.SortPlayListkanriNo(controller.PlayList);
            for (int i = 0; i < allItems.Count; i++)
            {
                if (allItems[i] == CurrentItem)
                {
                    if (i > 0)
                    {
                        return allItems[i - 1];
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 再生項目列番号を変更する
        /// </summary>
        public static void ChangeTrackNo(MainWindowController controller, AbstractPlayItem item1, AbstractPlayItem item2)
        {
            // Swaps the track numbers of two play items and carries each one's effects along. For
            // example, item1 on track 2 and item2 on track 5 end up on 5 and 2, with their effects
            // following. Runs only when item1 is a PlayFileItem, item2 is given and both have a
            // TrackNo.
            List<AbstractItem> updateItems = new List<AbstractItem>();
            if (item1 is PlayFileItem && item2 != null)
            {
                if (item1.TrackNo != null && item2.TrackNo != null)
                {
                    // New numbers go into KariTrackNo first. Writing TrackNo directly would make
                    // the second GetEffects call below, which matches on TrackNo, also pick up
                    // item1's effects after they had moved to item2's number.
                    item1.KariTrackNo = item2.TrackNo;
                    item2.KariTrackNo = item1.TrackNo;

                    //仮の再生項目列番号の設定
                    updateItems.Add(item1);
                    updateItems.Add(item2);

                    // Both effect lookups run while every TrackNo still holds its original value.
                    List<AbstractEffectItem> item1Effects = PlayListUtil.GetEffects(controller, (uint)item1.TrackNo);
                    if (item1Effects != null)
                    {
                        foreach (AbstractEffectItem model in item1Effects)
                        {
                            model.KariTrackNo = item2.TrackNo;
                            updateItems.Add(model);
                        }
                    }

                    List<AbstractEffectItem> item2Effects = PlayListUtil.GetEffects(controller, (uint)item2.TrackNo);
                    if (item2Effects != null)
                    {
                        foreach (AbstractEffectItem model in item2Effects)
                        {
                            model.KariTrackNo = item1.TrackNo;
                            updateItems.Add(model);
                        }
                    }

                    //仮の再生項目列番号から再生項目列番号への更新
                    foreach (AbstractItem model in updateItems)
                    {
                        // Commit step: each staged value is copied into TrackNo and then cleared,
                        // so no KariTrackNo stays set after the swap. KanriNo values are not
                        // touched here.
                        if (model.KariTrackNo != null)
                        {
                            model.TrackNo = model.KariTrackNo;
                            model.KariTrackNo = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes either a play item together with all its effects, or a single effect. It then
        /// selects the item that preceded the removed one in KanriNo order, or null if that item
        /// was first.
        /// </summary>
        public static void RemoveItem(MainWindowController controller, MainWindowViewModel viewModel, AbstractItem removeItem)
        {
            if (removeItem != null && controller.PlayList != null && controller.PlayList.Items != null)
            {
                if (removeItem is PlayFileItem)
                {
                    PlayFileItem playItem = removeItem as PlayFileItem;

                    if (playItem.TrackNo != null)
                    {
                        // The effects are gathered into a separate list first, so removing them
                        // from Items does not disturb the loop.
                        List<AbstractEffectItem> effectItems = GetEffects(controller, (uint)playItem.TrackNo);
                        for (int i = effectItems.Count - 1; 0 <= i; i--)
                        {
                            controller.PlayList.Items.Remove(effectItems[i]);
                        }
                    }

                    // Must run before the removal on the next line; afterwards playItem is no
                    // longer in the list and the lookup would return null.
                    AbstractItem selectItem = GetPreviousItem(controller, playItem);
                    controller.PlayList.Items.Remove(playItem);

                    // Sorting happens first, and TrackNoRenumbering and ManualKanriNo then work on
                    // the order it leaves.
                    PlayListRW.SortItems(controller.PlayList);
                    controller.PlayList.TrackNoRenumbering();
                    controller.PlayList.ManualKanriNo();
                    // The new selection may be the previous track's play item or one of its
                    // effects.
                    viewModel.SelectedItem = selectItem;
                }
                else if (removeItem is AbstractEffectItem)
                {
                    AbstractEffectItem effectItem = removeItem as AbstractEffectItem;
                    // As above, the predecessor is looked up while the effect is still in the
                    // list.
                    AbstractItem selectItem = GetPreviousItem(controller, effectItem);

                    controller.PlayList.Items.Remove(effectItem);

                    if (effectItem.TrackNo != null)
                    {
                        // The remaining effects of the track are renumbered 0, 1, 2… in their
                        // Items order. For example, after removing the middle one of three
                        // effects, the other two get EffectNo 0 and 1. This path does no sorting
                        // or KanriNo update.
                        List<AbstractEffectItem> items = GetEffects(controller, (uint)effectItem.TrackNo);
                        for (int i = items.Count - 1; 0 <= i; i--)
                        {
                            items[i].EffectNo = (uint)i;
                        }
                    }

                    viewModel.SelectedItem = selectItem;
                }
            }
        }

        /// <summary>
        /// Collects the effect items whose TrackNo equals trackNo, in Items order. The track's own
        /// play item also passes the TrackNo filter but is dropped by the type test. Always returns
        /// a list, empty when nothing matches or the list is not loaded.
        /// </summary>
        private static List<AbstractEffectItem> GetEffects(MainWindowController controller, uint trackNo)
        {
            List<AbstractEffectItem> effectItems = new List<AbstractEffectItem>();
            if (controller.PlayList != null && controller.PlayList.Items != null)
            {
                IEnumerable<AbstractItem> items = controller.PlayList.Items.Where(model => model.TrackNo == trackNo);
                if (items != null)
                {
                    foreach (AbstractItem model in items)
                    {
                        if (model is AbstractEffectItem)
                        {
                            effectItems.Add(model as AbstractEffectItem);
                        }
                    }
                }
            }

            return effectItems;
        }

        /// <summary>
        /// 管理番号が存在するかのチェック
        /// </summary>
        /// <param name="kanriNo">管理番号</param>
        public static bool ConstrainsItem(MainWindowController controller, uint? kanriNo)
        {
            // True only when kanriNo is non-null and some item carries exactly that KanriNo. The
            // Set*Effect methods probe it to find an unused number.
            return kanriNo != null
                && controller.PlayList != null
                && controller.PlayList.Items != null
                && controller.PlayList.Items.FirstOrDefault(model => model.KanriNo == kanriNo) != null;
        }

        /// <summary>
        /// 再生項目列番号から再生項目を取得する
        /// </summary>
        public static AbstractItem GetItem(MainWindowController controller, uint? trackNo)
        {
            // Returns the first item with that TrackNo in Items order. Depending on which comes
            // first, this may be the play item or one of its effects.
            if (trackNo != null
                && controller.PlayList != null
                && controller.PlayList.Items != null)
            {
                return controller.PlayList.Items.FirstOrDefault(model => model.TrackNo == trackNo);
            }
            return null;
        }

        /// <summary>
        /// Empties the list and hides the buffering display; with playModeClear it also resets
        /// PlayMode and the selected CD drive. Nothing changes when the list is not loaded.
        /// </summary>
        public static void PlayListClear(MainWindowController controller, MainWindowViewModel viewModel, bool playModeClear)
        {
            if (controller.PlayList != null && controller.PlayList.Items != null)
            {
                controller.PlayList.Items.Clear();

                viewModel.BufferingText = string.Empty;
                viewModel.BufferingAreaVisivility = Visibility.Collapsed;

                if (playModeClear)
                {
                    viewModel.PlayMode = null;

                    if (viewModel.SelectedCdDrive != null)
                    {
                        viewModel.SelectedCdDrive = null;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the pause-effect editor for the track of the selected row and, on OK, fills item
        /// with the chosen position and pause time. The item is only filled, not added to
        /// PlayList.Items. It stays unchanged when the window is cancelled or no track can be
        /// resolved.
        /// </summary>
        public static void SetPauseEffect(MainWindowController controller, MainWindowViewModel viewModel, EffectPauseItem item, double defaultPosition, double defaultPauseEffectTime, bool isNew)
        {
            AbstractPlayItem playItem = PlayListUtil.GetCurrentMusic(controller, viewModel.SelectedItem);
            if (playItem != null)
            {
                if (playItem.Length != null)
                {
                    // Converts the track length to ticks. For a 3-minute track, 180,000,000 µs ×
                    // 10 = 1,800,000,000, and TickFrequency below becomes 180,000,000, a tenth of
                    // that.
                    double audioLength = playItem.Length.Value.TotalMicroseconds * AUDIO_LENGTH_COEFFICIENT;
                    PauseEffectArgs arg = new PauseEffectArgs()
                    {
                        AudioLength = audioLength,
                        CurrentPostion = defaultPosition,
                        TickFrequency = Math.Floor(audioLength / TICK_FREQUENCY_COEFFICIENT),
                        PauseEffectTime = Convert.ToInt64(defaultPauseEffectTime)
                    };
                    // The window's view model comes back as the result. A null result or one
                    // without IsOk means the edit was cancelled and nothing is written.
                    PauseEffectWindowViewModel pauseEffectWindowViewModel =
                        controller.RaiseShowWindowEvent(typeof(PauseEffectWindow), arg, true, true) as PauseEffectWindowViewModel;
                    if (pauseEffectWindowViewModel != null && pauseEffectWindowViewModel.IsOk)
                    {
                        if (viewModel.SelectedItem != null)
                        {
                            // Title arguments: the position is formatted from ticks, while the
                            // slider value is formatted by SecondsToTime.
                            string[] replace = new string[]
                            {
                                TimeSpanUtil.TicksToTime(pauseEffectWindowViewModel.CurrentTick),
                                TimeSpanUtil.SecondsToTime(pauseEffectWindowViewModel.SliderValue)
                            };
                            string informationTitle = XmlMessageUtil.GetMessageAsAid(PAUSE_EFFECT_TITLE, replace);

                            item.EffectPosition = pauseEffectWindowViewModel.CurrentTick;
                            item.PauseTime = pauseEffectWindowViewModel.SliderValue;
                            item.TrackNo = viewModel.SelectedItem.TrackNo;
                            item.Title = informationTitle;
                            item.Artist = XmlMessageUtil.GetMessageAsAid(PAUSE_EFFECT_NAME);

                            // Only new effects get a number; edited ones keep theirs. The loop
                            // counts TrackNo × 10000 + n as taken while any item has that KanriNo,
                            // and n = 0 is the track's own play item. So on track 3 with effects
                            // at 30001 and 30002, the result is 3.
                            if (isNew)
                            {
                                uint effectNo = 0;
                                while (PlayListUtil.ConstrainsItem(controller, ((playItem.TrackNo * PlayListUtil.KANRI_ONE_TRACK) + effectNo)))
                                {
                                    effectNo++;
                                }
                                item.EffectNo = effectNo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SetPauseEffect, for a jump effect. Here both the position and the jump time
        /// are ticks, and both are formatted with TicksToTime.
        /// </summary>
        public static void SetJumpEffect(MainWindowController controller, MainWindowViewModel viewModel, EffectJumpItem item, double defaultPosition, double defaultJumpEffectTime, bool isNew)
        {
            AbstractPlayItem playItem = PlayListUtil.GetCurrentMusic(controller, viewModel.SelectedItem);
            if (playItem != null)
            {
                if (playItem.Length != null)
                {
                    // Same tick conversion and tick spacing as in SetPauseEffect.
                    double audioLength = playItem.Length.Value.TotalMicroseconds * AUDIO_LENGTH_COEFFICIENT;
                    JumpEffectArgs arg = new JumpEffectArgs()
                    {
                        AudioLength = audioLength,
                        CurrentPostion = defaultPosition,
                        TickFrequency = Math.Floor(audioLength / TICK_FREQUENCY_COEFFICIENT),
                        JumpEffectTime = Convert.ToInt64(defaultJumpEffectTime)
                    };
                    JumpEffectWindowViewModel jmpEffectWindowViewModel =
                        controller.RaiseShowWindowEvent(typeof(JumpEffectWindow), arg, true, true) as JumpEffectWindowViewModel;
                    if (jmpEffectWindowViewModel != null && jmpEffectWindowViewModel.IsOk)
                    {
                        if (viewModel.SelectedItem != null)
                        {
                            string[] replace = new string[]
                            {
                                TimeSpanUtil.TicksToTime(jmpEffectWindowViewModel.CurrentTick),
                                TimeSpanUtil.TicksToTime(jmpEffectWindowViewModel.SliderValue)
                            };
                            string informationTitle = XmlMessageUtil.GetMessageAsAid(JUMP_EFFECT_TITLE, replace);

                            item.EffectPosition = jmpEffectWindowViewModel.CurrentTick;
                            item.JumpTime = jmpEffectWindowViewModel.SliderValue;
                            item.TrackNo = viewModel.SelectedItem.TrackNo;
                            item.Title = informationTitle;
                            item.Artist = XmlMessageUtil.GetMessageAsAid(JUMP_EFFECT_NAME);

                            // Same free-number search as in SetPauseEffect.
                            if (isNew)
                            {
                                uint effectNo = 0;
                                while (PlayListUtil.ConstrainsItem(controller, ((playItem.TrackNo * PlayListUtil.KANRI_ONE_TRACK) + effectNo)))
                                {
                                    effectNo++;
                                }
                                item.EffectNo = effectNo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, for a balance effect. The pan argument seeds the window, and the value chosen
        /// there is stored in item.Pan.
        /// </summary>
        public static void SetBalanceEffect(MainWindowController controller, MainWindowViewModel viewModel, EffectBalanceItem item, double defaultPosition, double pan, bool isNew)
        {
            AbstractPlayItem playItem = PlayListUtil.GetCurrentMusic(controller, viewModel.SelectedItem);
            if (playItem != null)
            {
                if (playItem.Length != null)
                {
                    double audioLength = playItem.Length.Value.TotalMicroseconds * AUDIO_LENGTH_COEFFICIENT;
                    BalanceEffectArgs arg = new BalanceEffectArgs()
                    {
                        AudioLength = audioLength,
                        CurrentPostion = defaultPosition,
                        TickFrequency = Math.Floor(audioLength / TICK_FREQUENCY_COEFFICIENT),
                        PanValue = pan
                    };
                    BalanceEffectWindowViewModel blcEffectWindowViewModel =
                        controller.RaiseShowWindowEvent(typeof(BalanceEffectWindow), arg, true, true) as BalanceEffectWindowViewModel;
                    if (blcEffectWindowViewModel != null && blcEffectWindowViewModel.IsOk)
                    {
                        if (viewModel.SelectedItem != null)
                        {
                            // The pan appears in the title with two decimals, e.g. -0.5 → "-0.50".
                            string[] replace = new string[]
                            {
                                TimeSpanUtil.TicksToTime(blcEffectWindowViewModel.CurrentTick),
                                blcEffectWindowViewModel.SliderValue.ToString("F2"),
                            };
                            string informationTitle = XmlMessageUtil.GetMessageAsAid(BALANCE_EFFECT_TITLE, replace);

                            item.EffectPosition = blcEffectWindowViewModel.CurrentTick;
                            item.Pan = blcEffectWindowViewModel.SliderValue;
                            item.TrackNo = viewModel.SelectedItem.TrackNo;
                            item.Title = informationTitle;
                            item.Artist = XmlMessageUtil.GetMessageAsAid(BALANCE_EFFECT_NAME);

                            // Same free-number search as in SetPauseEffect.
                            if (isNew)
                            {
                                uint effectNo = 0;
                                while (PlayListUtil.ConstrainsItem(controller, ((playItem.TrackNo * PlayListUtil.KANRI_ONE_TRACK) + effectNo)))
                                {
                                    effectNo++;
                                }
                                item.EffectNo = effectNo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, for a volume effect; the window's slider value is stored in item.Volume.
        /// </summary>
        public static void SetVolumeEffect(MainWindowController controller, MainWindowViewModel viewModel, EffectVolumeItem item, double defaultPosition, double defaultVolume, bool isNew)
        {
            AbstractPlayItem playItem = PlayListUtil.GetCurrentMusic(controller, viewModel.SelectedItem);
            if (playItem != null)
            {
                if (playItem.Length != null)
                {
                    double audioLength = playItem.Length.Value.TotalMicroseconds * AUDIO_LENGTH_COEFFICIENT;
                    VolumeEffectArgs arg = new VolumeEffectArgs()
                    {
                        AudioLength = audioLength,
                        CurrentPostion = defaultPosition,
                        TickFrequency = Math.Floor(audioLength / TICK_FREQUENCY_COEFFICIENT),
                        VolumeValue = defaultVolume
                    };
                    VolumeEffectWindowViewModel vlmEffectWindowViewModel =
                        controller.RaiseShowWindowEvent(typeof(VolumeEffectWindow), arg, true, true) as VolumeEffectWindowViewModel;
                    if (vlmEffectWindowViewModel != null && vlmEffectWindowViewModel.IsOk)
                    {
                        if (viewModel.SelectedItem != null)
                        {
                            // The volume is shown in the title as a whole percentage, e.g.
                            // SliderValue 0.8 → "80". Convert.ToInt32 rounds exact halves to the
                            // even neighbour.
                            string[] replace = new string[]
                            {
                                TimeSpanUtil.TicksToTime(vlmEffectWindowViewModel.CurrentTick),
                                Convert.ToInt32(vlmEffectWindowViewModel.SliderValue * 100).ToString(),
                            };
                            string informationTitle = XmlMessageUtil.GetMessageAsAid(VOLUME_EFFECT_TITLE, replace);

                            item.EffectPosition = vlmEffectWindowViewModel.CurrentTick;
                            item.Volume = vlmEffectWindowViewModel.SliderValue;
                            item.TrackNo = viewModel.SelectedItem.TrackNo;
                            item.Title = informationTitle;
                            item.Artist = XmlMessageUtil.GetMessageAsAid(VOLUME_EFFECT_NAME);

                            // Same free-number search as in SetPauseEffect.
                            if (isNew)
                            {
                                uint effectNo = 0;
                                while (PlayListUtil.ConstrainsItem(controller, ((playItem.TrackNo * PlayListUtil.KANRI_ONE_TRACK) + effectNo)))
                                {
                                    effectNo++;
                                }
                                item.EffectNo = effectNo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, for an equalizer effect. bandModel seeds the window, and the bands chosen
        /// there are stored in item.Equalizer.
        /// </summary>
        public static void SetEqualizerEffect(MainWindowController controller, MainWindowViewModel viewModel, EffectEqualizerItem item, double defaultPosition, EqualizerBandModel bandModel, bool isNew)
        {
            AbstractPlayItem playItem = PlayListUtil.GetCurrentMusic(controller, viewModel.SelectedItem);
            if (playItem != null)
            {
                if (playItem.Length != null)
                {
                    double audioLength = playItem.Length.Value.TotalMicroseconds * AUDIO_LENGTH_COEFFICIENT;
                    EqualizerEffectArgs arg = new EqualizerEffectArgs()
                    {
                        AudioLength = audioLength,
                        CurrentPostion = defaultPosition,
                        TickFrequency = Math.Floor(audioLength / TICK_FREQUENCY_COEFFICIENT),
                        Equalizer = bandModel
                    };
                    EqualizerWindowViewModel eqlEffectWindowViewModel =
                        controller.RaiseShowWindowEvent(typeof(EqualizerWindow), arg, true, true) as EqualizerWindowViewModel;
                    if (eqlEffectWindowViewModel != null && eqlEffectWindowViewModel.IsOk)
                    {
                        if (viewModel.SelectedItem != null)
                        {
                            string[] replace = new string[]
                            {
                                TimeSpanUtil.TicksToTime(eqlEffectWindowViewModel.CurrentTick)
                            };
                            string informationTitle = XmlMessageUtil.GetMessageAsAid(EQUALIZER_EFFECT_TITLE, replace);

                            // A new EqualizerBandModel is built from the window's ten band values,
                            // so item does not share the bandModel instance passed in.
                            EqualizerBandModel eqlBand = new EqualizerBandModel()
                            {
                                H70 = eqlEffectWindowViewModel.H70,
                                H180 = eqlEffectWindowViewModel.H180,
                                H320 = eqlEffectWindowViewModel.H320,
                                H600 = eqlEffectWindowViewModel.H600,
                                H1K = eqlEffectWindowViewModel.H1K,
                                H3K = eqlEffectWindowViewModel.H3K,
                                H6K = eqlEffectWindowViewModel.H6K,
                                H12K = eqlEffectWindowViewModel.H12K,
                                H14K = eqlEffectWindowViewModel.H14K,
                                H16K = eqlEffectWindowViewModel.H16K,
                            };

                            item.EffectPosition = eqlEffectWindowViewModel.CurrentTick;
                            item.Equalizer = eqlBand;
                            item.TrackNo = viewModel.SelectedItem.TrackNo;
                            item.Title = informationTitle;
                            item.Artist = XmlMessageUtil.GetMessageAsAid(EQUALIZER_EFFECT_NAME);

                            // Same free-number search as in SetPauseEffect.
                            if (isNew)
                            {
                                uint effectNo = 0;
                                while (PlayListUtil.ConstrainsItem(controller, ((playItem.TrackNo * PlayListUtil.KANRI_ONE_TRACK) + effectNo)))
                                {
                                    effectNo++;
                                }
                                item.EffectNo = effectNo;
                            }
                        }
                    }
                }
            }
        }
    }
}
