/*
 * Lets the user pick an MP3 radio station from the Radio Browser service in three steps: load a
 * country list, load the tags used by stations of the chosen country, then search stations by
 * country and selected tags. Each step wraps its network work in a SetState delegate handed to a
 * ProcessRateWindow through RaiseShowWindowEvent. Failures become a LightException held in a local
 * and shown in an error dialog after the window call returns. Every query tries the servers from
 * GetRadioBrowserApiUrls in turn and keeps the first answer. Results land in the view model's
 * Countries, Tags and Stations lists, each sorted by name, and SelectedStation with IsOk decides
 * the dialog's outcome.
 */
using RalneNex.Controller;
using RalneNex.Util;
using RadioBrowser;
using RadioBrowser.Models;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Model.RadioBrowser;
using SPlayer2.View;
using SPlayer2.Setting;
using SPlayer2.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SPlayer2.Model.AppException;

namespace SPlayer2.Control
{
    internal class RadioBrowserController : AbstractController<RadioBrowserViewModel>
    {
        /// <summary>
        /// Every station query filters on this codec, so both the tag list and the search results
        /// only include stations reported with it.
        /// </summary>
        private const string CODEC = "mp3";
        /// <summary>
        /// These and the following error constants are message ids looked up through
        /// XmlMessageUtil.GetMessageAsAid, not the texts the user sees.
        /// </summary>
        private const string SEARCH_COUNTRIES = "RadioBrowserControllerGetCountries";
        private const string SEARCH_TAGS = "RadioBrowserControllerGetTags";
        private const string SEARCH_RESULT = "RadioBrowserControllerGetResult";
        private const string NETWORK_ERROR = "RadioBrowserControllerNetworkError";
        private const string GENERAL_ERROR = "RadioBrowserControllerGeneralError";
        private const string CONNECTION_ERROR = "RadioBrowserControlleConnectionError";

        /// <summary>
        /// Fills the country list once the window has rendered. A fresh list is fetched only when
        /// the settings lack the saved country list or the last selected country value; otherwise
        /// the saved list is reused and the last country is reselected after the progress window.
        /// </summary>
        public async Task ContentRenderCommand()
        {
            SettingUtil<SettingModel> settingUtil = SettingUtil<SettingModel>.GetInstance();
            // The delegate below stores failures here instead of throwing, so they can be reported
            // in a dialog after the progress window call has returned.
            LightException? exception = null;

            #region ウィンドウ表示処理
            // The six callbacks arrive in the order
            // ProcessRateWindowController.ContentRenderedCommand passes them: indeterminate flag,
            // progress value, message, close, cancellation token and cancel button state.
            ProcessRateWindowViewModel.SetState processRateState = new ProcessRateWindowViewModel.SetState(async (
                ProcessRateWindowViewModel.SetIsIndeterminate SetIsIndeterminate,
                ProcessRateWindowViewModel.SetProgressValue CurrentValue,
                ProcessRateWindowViewModel.SetMessage MessageValue,
                ProcessRateWindowViewModel.SetClose Close,
                ProcessRateWindowViewModel.GetCancelStatus GetCancel,
                ProcessRateWindowViewModel.SetIsEnabledCancelButton IsEnabledCancelButton
                ) =>
            {
                // The number of countries is not known in advance, so the bar runs without a fixed
                // value.
                SetIsIndeterminate(true);
                string message = XmlMessageUtil.GetMessageAsAid(SEARCH_COUNTRIES);
                MessageValue.Invoke(message);

                // This is the exact negation of the condition at the end of the method, and this
                // branch does not change the settings, so each call either fetches or restores,
                // not both.
                if ( settingUtil.Setting.SaveCountry == null || string.IsNullOrEmpty( settingUtil.Setting.LastSelectedCountryValue ) )
                {
                    try
                    {
                        List<NameAndCount> countries = new List<NameAndCount>();
                        // Servers are tried in DNS order; any exception from one server moves on
                        // to the next, and the first answer ends the loop. A DNS failure inside
                        // GetRadioBrowserApiUrls is not caught here and reaches the
                        // SocketException handler below.
                        foreach ( string url in GetRadioBrowserApiUrls( ) )
                        {
                            try
                            {
                                RadioBrowserClient client = new RadioBrowserClient( url );
                                countries = await client.Lists.GetCountriesCodesAsync( );
                                break;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                        }
                        // An empty list means every server failed or answered with no countries;
                        // this LightException is caught by the general handler below, so the
                        // dialog shows the general error text with this message as its argument.
                        if ( countries.Count == 0 ) 
                        {
                            throw new LightException( XmlMessageUtil.GetMessageAsAid( CONNECTION_ERROR ) );
                        }
                        
                        // The view model list is cleared while the new list is built on a pool
                        // thread and is assigned only after that work has finished.
                        ViewModel.Countries = null;
                        List<CountryModel>? countryModels = null;
                        await Task.Run( delegate
                        {
                            List<CountryModel> temp = new List<CountryModel>();
                            foreach (NameAndCount country in countries)
                            {
                                // The upper-cased country code doubles as a message id for a
                                // display name. Example: for code de with a message Germany the
                                // entry reads Germany(de); with no message it reads de. Value
                                // always keeps the raw code.
                                string message = XmlMessageUtil.GetMessageAsAid(country.Name.ToUpper());
                                string name = string.Empty;
                                if (string.IsNullOrEmpty(message))
                                {
                                    name = country.Name;
                                }
                                else
                                {
                                    StringBuilder builder = new StringBuilder(message);
                                    builder.Append('(');
                                    builder.Append(country.Name);
                                    builder.Append(')');

                                    name = builder.ToString();
                                }
                                CountryModel model = new CountryModel
                                {
                                    Name = name,
                                    Value = country.Name,
                                };
                                temp.Add(model);
                            }
                            // Sorting uses the display name, so the order follows the localized
                            // names rather than the codes.
                            countryModels = temp.OrderBy(x => x.Name).ToList();
                        } );
                        ViewModel.Countries = countryModels;
                    }
                    catch ( SocketException )
                    {
                        string errorMessage = XmlMessageUtil.GetMessageAsAid( NETWORK_ERROR );
                        exception = new LightException( errorMessage );
                    }
                    catch ( Exception excp )
                    {
                        string errorMessage = XmlMessageUtil.GetMessageAsAid( GENERAL_ERROR, excp.Message );
                        exception = new LightException( errorMessage );
                    }
                }
                // Close runs on every path, because all failures above are caught and stored.
                Close( );
            });

            RaiseShowWindowEvent(typeof(ProcessRateWindow), processRateState, true, true);
            #endregion

            if ( exception != null ) 
            {
                CustomMessageOkDialog dialog = new CustomMessageOkDialog( DialogUtil.MessageKind.Error, exception.Message );
                await RaiseShowDaialogEvent( dialog );
            }

            // Restores the saved country list and selects the entry whose Value matches the last
            // selected country; when none matches, FirstOrDefault gives null and nothing is
            // selected.
            if ( settingUtil.Setting.SaveCountry != null && ! string.IsNullOrEmpty( settingUtil.Setting.LastSelectedCountryValue ) ) 
            {
                ViewModel.Countries = settingUtil.Setting.SaveCountry;
                var savedCountryItem = settingUtil.Setting.SaveCountry
                                                          .FirstOrDefault( c => c.Value == settingUtil.Setting.LastSelectedCountryValue );
                ViewModel.SelectedCountryItem = savedCountryItem;
            }
        }

        /// <summary>
        /// Rebuilds the tag list for the selected country. If no country with a non-empty code is
        /// selected, Tags is left as it was, but Stations is still cleared.
        /// </summary>
        public async Task CountrySelectedChangeCommand()
        {
            LightException? exception = null;
            #region ウィンドウ表示処理
            ProcessRateWindowViewModel.SetState processRateState = new ProcessRateWindowViewModel.SetState(async (
                                                                                                ProcessRateWindowViewModel.SetIsIndeterminate SetIsIndeterminate,
                                                                                                ProcessRateWindowViewModel.SetProgressValue CurrentValue,
                                                                                                ProcessRateWindowViewModel.SetMessage MessageValue,
                                                                                                ProcessRateWindowViewModel.SetClose Close,
                                                                                                ProcessRateWindowViewModel.GetCancelStatus GetCancel,
                                                                                                ProcessRateWindowViewModel.SetIsEnabledCancelButton IsEnabledCancelButton
                                                                                                ) =>
            {
                SetIsIndeterminate(true);

                // Station results from an earlier search belong to the previous country, so they
                // are dropped before the tags are reloaded.
                if ( ViewModel.Stations != null ) 
                {
                    ViewModel.Stations = null;
                }

                string message = XmlMessageUtil.GetMessageAsAid(SEARCH_TAGS);
                MessageValue.Invoke(message);

                try 
                {
                    string url = string.Empty;
                    // GetRadioBrowserApiUrl blocks on DNS lookups and pings, so it runs on a pool
                    // thread; a SocketException it throws comes back through the await unchanged
                    // and reaches the network handler.
                    await Task.Run( delegate 
                    {
                        url = GetRadioBrowserApiUrl( );
                    });
                        RadioBrowserClient client = new RadioBrowserClient( url );
                        if ( ViewModel.SelectedCountryItem != null && ! string.IsNullOrEmpty( ViewModel.SelectedCountryItem.Value ) )
                        {
                            List<TagModel>? tagList = null;
                            string? selectedCountry = ViewModel.SelectedCountryItem.Value;
                            // Only the stations' tags are needed here, so the search filters by
                            // codec and country alone; the server loop works as in
                            // ContentRenderCommand.
                            await Task.Run( async () => 
                            {
                                List<StationInfo>? results = null;
                                foreach (string apiUrl in GetRadioBrowserApiUrls())
                                {
                                    try
                                    {
                                        RadioBrowserClient search = new RadioBrowserClient(apiUrl);
                                        results = await search.Search.AdvancedAsync(new AdvancedSearchOptions
                                        {
                                            Codec = CODEC,
                                            Countrycode = selectedCountry
                                        });
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                                // Only no server answering is an error; a country without stations
                                // gives no tags.
                                if (results == null)
                                {
                                    throw new LightException(XmlMessageUtil.GetMessageAsAid(CONNECTION_ERROR));
                                }
                                // Tags are compared with ordinal, case-sensitive equality, so rock
                                // and Rock become two entries. Example: stations tagged [rock,
                                // pop] and [pop, jazz] give jazz, pop, rock.
                                List<TagModel> temp = new List<TagModel>();
                                foreach (StationInfo info in results)
                                {
                                    foreach (string tag in info.Tags)
                                    {
                                        if (temp.Any(t => t.Name != null && t.Name.Equals(tag)))
                                        {
                                            continue;
                                        }
                                        TagModel model = new TagModel
                                        {
                                            Name = tag,
                                            Value = tag,
                                        };
                                        temp.Add(model);
                                    }
                                    // The sorted list is rebuilt after each station, so in the end
                                    // it holds every tag; when the search returns no stations it
                                    // stays null and Tags is set to null.
                                    tagList = temp.OrderBy(t => t.Name).ToList();
                                }
                            } );
                            ViewModel.Tags = tagList;
                        }
                }
                catch ( SocketException )
                {
                    string errorMessage = XmlMessageUtil.GetMessageAsAid( NETWORK_ERROR );
                    exception = new LightException( errorMessage );
                }
                catch ( Exception excp )
                {
                    string errorMessage = XmlMessageUtil.GetMessageAsAid( GENERAL_ERROR, excp.Message );
                    exception = new LightException( errorMessage );
                }

                Close.Invoke();
            });

            RaiseShowWindowEvent(typeof(ProcessRateWindow), processRateState, true, true);
            #endregion

            if ( exception != null ) 
            {
                CustomMessageOkDialog dialog = new CustomMessageOkDialog( DialogUtil.MessageKind.Error, exception.Message );
                await RaiseShowDaialogEvent( dialog );
            }
        }

        /// <summary>
        /// Searches stations by the selected country and the tags marked as selected. With no
        /// country selected, no request is made and Stations becomes null.
        /// </summary>
        public async Task SearchCommand()
        {
            LightException? exception = null;
            #region ウィンドウ表示処理
            ProcessRateWindowViewModel.SetState processRateState = new ProcessRateWindowViewModel.SetState(async (
                                                                                                ProcessRateWindowViewModel.SetIsIndeterminate SetIsIndeterminate,
                                                                                                ProcessRateWindowViewModel.SetProgressValue CurrentValue,
                                                                                                ProcessRateWindowViewModel.SetMessage MessageValue,
                                                                                                ProcessRateWindowViewModel.SetClose Close,
                                                                                                ProcessRateWindowViewModel.GetCancelStatus GetCancel,
                                                                                                ProcessRateWindowViewModel.SetIsEnabledCancelButton IsEnabledCancelButton
                                                                                                ) =>
            {
                SetIsIndeterminate(true);

                string message = XmlMessageUtil.GetMessageAsAid(SEARCH_RESULT);
                MessageValue.Invoke(message);

                try 
                {
                    string url = string.Empty;
                    await Task.Run( delegate 
                    {
                        url = GetRadioBrowserApiUrl();
                    });
                        RadioBrowserClient client = new RadioBrowserClient(url);
                        List<StationModel>? stationModels = null;
                        if (ViewModel.SelectedCountryItem != null && !string.IsNullOrEmpty(ViewModel.SelectedCountryItem.Value))
                        {
                            string? selectedCountry = ViewModel.SelectedCountryItem.Value;
                            // The selected tags are joined into one comma-separated string before
                            // the work moves to a pool thread; with none selected it is an empty
                            // string.
                            string? tags = ConvertTagList(ViewModel.Tags);
                            await Task.Run(async () =>
                            {
                                List<StationInfo>? results = null;
                                foreach (string apiUrl in GetRadioBrowserApiUrls())
                                {
                                    try
                                    {
                                        RadioBrowserClient search = new RadioBrowserClient(apiUrl);
                                        results = await search.Search.AdvancedAsync(new AdvancedSearchOptions
                                        {
                                            Codec = CODEC,
                                            Countrycode = selectedCountry,
                                            TagList = tags
                                        });
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                                // Only no server answering is an error; a search with no matches
                                // gives an empty list.
                                if (results == null)
                                {
                                    throw new LightException(XmlMessageUtil.GetMessageAsAid(CONNECTION_ERROR));
                                }
                                // Country is taken from the selected code rather than the station
                                // record, and Tags is copied into a new list; the result is sorted
                                // by station name.
                                List<StationModel> temp = new List<StationModel>();
                                foreach (StationInfo info in results)
                                {
                                    StationModel model = new StationModel
                                    {
                                        Name = info.Name,
                                        Url = info.Url,
                                        UrlResolved = info.UrlResolved,
                                        Language = info.Language,
                                        Tags = info.Tags.ToList(),
                                        Codec = info.Codec,
                                        LastCheckOk = info.LastCheckOk,
                                        FaviconUrl = info.Favicon,
                                        Country = selectedCountry,
                                        ClickCount = info.ClickCount,
                                        Votes = info.Votes,
                                        BitRate = info.Bitrate,
                                    };
                                    temp.Add(model);
                                }
                                stationModels = temp.OrderBy(x => x.Name).ToList();
                            });
                        }

                        // This runs outside the country check, so a missing country also clears
                        // earlier results.
                        ViewModel.Stations = stationModels;
                }
                catch ( SocketException )
                {
                    string errorMessage = XmlMessageUtil.GetMessageAsAid( NETWORK_ERROR );
                    exception = new LightException( errorMessage );
                }
                catch ( Exception excp )
                {
                    string errorMessage = XmlMessageUtil.GetMessageAsAid( GENERAL_ERROR, excp.Message );
                    exception = new LightException( errorMessage );
                }

                Close( );
            } );

            RaiseShowWindowEvent(typeof(ProcessRateWindow), processRateState, true, true);
            #endregion

            if ( exception != null ) 
            {
                CustomMessageOkDialog dialog = new CustomMessageOkDialog( DialogUtil.MessageKind.Error, exception.Message );
                await RaiseShowDaialogEvent( dialog );
            }
        }

        /// <summary>
        /// Search needs a selected country; SearchCommand itself also skips the request when the
        /// selected item's Value is empty.
        /// </summary>
        public bool SearchCommandCanExecute( ) 
        {
            if ( ViewModel.SelectedCountryItem == null ) 
            {
                return false;
            }
            return true;
        }

        public static void SelecetedChangeRowCommand( )
        {

        }

        /// <summary>
        /// IsOk tells the caller a station was chosen; OkCommandCanExecute allows this only while
        /// SelectedStation is set.
        /// </summary>
        public void OkCommand( ) 
        {
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent( );
        }

        public bool OkCommandCanExecute()
        {
            if ( ViewModel.SelectedStation == null )
            {
                return false;
            }
            return true;
        }

        public void CancelCommand()
        {
            // IsOk is set to false before closing, so the caller reads that no station was chosen.
            ViewModel.IsOk = false;
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// Picks the answering server with the lowest ping. Example: if the service name resolves
        /// to three addresses with replies of 40 ms, a time-out and 25 ms, the 25 ms address wins
        /// and is then reverse-resolved to a host name. If no ping succeeds, the fixed default name
        /// is resolved instead, and an empty host name returns the chosen string as it is.
        /// </summary>
        private static string GetRadioBrowserApiUrl()
        {
            IPAddress[] addresslist = Dns.GetHostAddresses("all.api.radio-browser.info");
            // Starting at long.MaxValue makes the first successful reply always win the
            // comparison.
            long fastestRoundtripTime = long.MaxValue;
            string fastestServerName = "de1.api.radio-browser.info";

            foreach (IPAddress address in addresslist)
            {
                // A ping that times out returns a reply with a zero round-trip time, so only a
                // successful reply counts.
                using Ping ping = new Ping();
                PingReply? reply = ping.Send(address);

                if (reply != null && reply.Status == IPStatus.Success && reply.RoundtripTime < fastestRoundtripTime)
                {
                    fastestRoundtripTime = reply.RoundtripTime;
                    fastestServerName = address.ToString();
                }
            }

            IPHostEntry entry = Dns.GetHostEntry(fastestServerName);
            if (!string.IsNullOrEmpty(entry.HostName))
            {
                fastestServerName = entry.HostName;
            }

            return fastestServerName;
        }
        
        /// <summary>
        /// 利用可能なRadioBrowser APIサーバーのリストを取得します (フォールバック用)
        /// </summary>
        /// <returns>利用可能なホスト名のリスト</returns>
        private static List<string> GetRadioBrowserApiUrls()
        {
            // DNS経由で全てのサーバー情報(IPアドレスのみ)を取得
            IPAddress[] addresslist = Dns.GetHostAddresses("all.api.radio-browser.info");
            // Host names keep the order of the DNS answer, which is the order callers try servers
            // in. A failed reverse lookup throws out of this method, and an empty address list
            // gives an empty list, which callers turn into a connection error.
            List<string> urls = new List<string>();

            // 各IPアドレスに対してホスト名を解決し、リストに追加
            foreach (IPAddress address in addresslist)
            {
                // IPAddressを直接指定してHostEntryを取得
                IPHostEntry entry = Dns.GetHostEntry(address);
                urls.Add(entry.HostName);
            }

            return urls;
        }

        /// <summary>
        /// Joins the names of selected tags that have a non-empty Value with commas. Example: rock
        /// selected, jazz not, pop selected gives rock,pop; a null list or no selected tags gives
        /// an empty string.
        /// </summary>
        private static string ConvertTagList(List<TagModel>? tags) 
        {
            StringBuilder sb = new StringBuilder();
            if ( tags != null ) 
            {
                foreach ( TagModel model in tags )
                {
                    if ( model.IsSelected && ! string.IsNullOrEmpty( model.Value ) ) 
                    {
                        if ( sb.Length > 0 ) 
                        {
                            sb.Append( ',' );
                        }
                        // Name is appended while Value is checked; the tags built in
                        // CountrySelectedChangeCommand set both to the same text.
                        sb.Append( model.Name );
                    }
                }
            }
            return sb.ToString();
        }
    }
}
