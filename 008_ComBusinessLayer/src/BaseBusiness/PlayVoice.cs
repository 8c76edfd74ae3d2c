/*
 * Plays spoken prompts for payments, refunds, delivery orders and self-service checkout. It uses
 * three playback paths. The first is WAV clips played with SoundPlayer and cached by key in
 * loadPlayerList. The second is one WPF MediaPlayer kept in _MediaPlayer for single status clips.
 * The third is a shared System.Speech synthesizer for whole sentences. To read out an amount,
 * NumberConvertHelper turns it into Chinese text, the text is rewritten into a "点" decimal form,
 * and each character is played from Sound\<character>.wav with a pause after it.
 * CommBusiness.systemParam flags pick the mode: AliPayPlayVoice gates payment prompts,
 * AliPayPlayVoiceTwo picks synthesized speech and AliPayPlayAmt picks whether the amount is read.
 * Most methods start a background thread or task, so callers return before the sound plays, and
 * playback errors are logged or swallowed.
 */
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 语音播放
    /// </summary>
    public static class PlayVoice
    {
        /// <summary>
        /// Created lazily by whichever of PlaySoundWithMoneyTwo or SelfSpeak runs first. Its rate
        /// and volume are fixed at that moment. Both methods then reuse the same instance, so a
        /// later change to SelfPlayVoiceVolume has no effect until the process restarts.
        /// </summary>
        private static System.Speech.Synthesis.SpeechSynthesizer speech = null;

        /// <summary>
        /// This is a cache of SoundPlayer instances keyed by name. Keys are short names ("wxpay",
        /// "pay_success"), single characters of the spoken amount, or full file paths
        /// (VipPayStart/VipPayEnd). Several threads read and add to it; adds take a lock, but lookup
        /// and add are separate steps, so one key can be added more than once; FirstOrDefault then
        /// picks the earliest entry.
        /// </summary>
        private static List<BYPlayerInfo> loadPlayerList = new List<BYPlayerInfo>();

        /// <summary>
        /// 检查是否有设置语音播放，质疑为支付宝的语音播放，实际是公用的支付语音播放
        /// </summary>
        /// <returns></returns>
        public static bool IsExistDefaultPayKey(string spayid)
        {
            // The result is false only for the five listed online pay ids that have no shortcut
            // entry with that payid. Any other id, including an empty string, counts as set.
            bool isSet = false;
            // Replacing a null list with an empty one lets the Where below run. It also leaves
            // CommBusiness.CommshortCutList non-null for every later caller.
            if (CommBusiness.CommshortCutList == null)
            {
                CommBusiness.CommshortCutList = new List<t_shortcutkey_Model>();
            }
            //支付宝、微信、银联支付、会员卡支付、数字人民币支付
            if (spayid == Constants.PAY_ALIPAY || spayid == Constants.PAY_WECHAT || spayid == Constants.PAY_UNIONPAY
                || spayid == Constants.PAY_MEMBERCARD || spayid == Constants.PAY_DCPAY)
            {
                // Only the presence of a matching entry matters here; its contents are not read.
                if (CommBusiness.CommshortCutList.Where(a => a.payid == spayid).Count() > 0)
                {
                    isSet = true;
                }
            }
            else
            {
                // Ids outside the five listed, such as cash, are treated as set without looking at
                // the shortcut list.
                isSet = true;
            }
            return isSet;
        }

        #region 在线支付结果提醒
        /// <summary>
        /// 根据金额播放语音提示音
        /// </summary>
        /// <param name="iWeiZhiFuType">支付方式</param>
        /// <param name="mplaytotal">金额</param>
        public static void PlaySoundWithMoney(string iWeiZhiFuType, decimal mplaytotal)
        {
            // The log line is written before the enable check, so it also appears when voice
            // prompts are switched off.
            Log4NetService.NotesToFile("开始播放语音 支付方式" + iWeiZhiFuType);
            // With AliPayPlayVoice anything other than "1", including null or empty, nothing is
            // played at all.
            if (CommBusiness.systemParam.AliPayPlayVoice != "1")
            {//不开启就不播放
                return;
            }
            // This runs the same null guard as IsExistDefaultPayKey, so the Where below is safe
            // even if that method is bypassed by short-circuiting.
            if (CommBusiness.CommshortCutList == null)
            {
                CommBusiness.CommshortCutList = new List<t_shortcutkey_Model>();
            }

            // Playback continues when any of these holds: the pay id has no configured shortcut,
            // the first shortcut for it has VoiceTipType 1, or the id is the face-pay id, yunming
            // or cdvip. A listed pay id whose shortcut has another VoiceTipType falls through and
            // stays silent. The ?. yields null when no shortcut matches, and null == 1 is false.
            if (IsExistDefaultPayKey(iWeiZhiFuType) == false || CommBusiness.CommshortCutList.Where(a => a.payid == iWeiZhiFuType).FirstOrDefault()?.VoiceTipType == 1
                || iWeiZhiFuType == CommBusiness.systemParam.FacePayWayID
                || iWeiZhiFuType == Constants.yunming
                || iWeiZhiFuType == Constants.cdvip)
            {
                // Mode two hands the whole prompt to PlaySoundWithMoneyTwo, which checks
                // AliPayPlayAmt again and speaks a sentence instead of chaining clips.
                if (CommBusiness.systemParam.AliPayPlayVoiceTwo == "1")
                {
                    PlaySoundWithMoneyTwo(iWeiZhiFuType, mplaytotal);
                }
                else
                {
                    // When amounts are not to be read, only the status clip plays. PlayWavFile
                    // receives the pay id so that cash can pick cashpay_success.wav.
                    if (CommBusiness.systemParam.AliPayPlayAmt != "1")
                    {
                        // The task only wraps PlayWavFile, which starts its own thread. The catch
                        // therefore covers failures before that thread starts, not playback
                        // errors.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                PlayWavFile(WeiZhiFuBillStatus.PayOK, iWeiZhiFuType);
                            }
                            catch (Exception ex)
                            {
                                Log4NetService.NotesToFile("支付成功语音模式1播报异常:" + ex.ToString());
                            }
                        });
                        return;
                    }

                    //将金额转换为中文大小写
                    string sPlayStr = new NumberConvertHelper(mplaytotal).ToString();

                    //小数点后有金额的前面已经加上了“角、分”
                    string strIps = "";
                    string strDian = "";
                    // "元" marks where the whole part of the converted text ends. Its absence means
                    // the text holds only jiao and/or fen.
                    int iIndex = sPlayStr.IndexOf("元"); ;
                    Log4NetService.NotesToFile("播放的内容：" + sPlayStr);
                    try
                    {
                        // For a text like "十二元三角五分", iIndex is 2. strDian becomes "十二" and strIps
                        // becomes "三角五分". After the units are stripped, the result is "十二点三五元".
                        if (iIndex >= 0)   //有几角几分
                        {
                            strDian = sPlayStr.Substring(0, iIndex);
                            strIps = sPlayStr.Substring(iIndex + 1);
                            // For a whole amount such as "十二元", strIps is empty. The text is kept
                            // unchanged and already ends with "元".
                            if (!string.IsNullOrWhiteSpace(strIps))
                            {
                                sPlayStr = strDian + "点" + strIps.Replace("角", "").Replace("分", "") + "元";
                            }
                        }
                        else
                        {
                            // For "五角", the result is "零点五元". For "五角三分", it is "零点五三元".
                            if (sPlayStr.IndexOf("角") >= 0)    //只有几角几分
                            {
                                sPlayStr = "零点" + sPlayStr.Replace("角", "").Replace("分", "") + "元";
                            }
                            else                                //只有几分
                            {
                                // For "五分", the result is "零点零五元", so a lone fen value is read as
                                // the second decimal place.
                                sPlayStr = "零点零" + sPlayStr.Replace("分", "") + "元";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an exception, sPlayStr keeps its last assigned value and playback
                        // below still goes ahead with it.
                        Log4NetService.NotesToFile("转换语音播放金额异常：" + ex.Message);
                    }

                    //播放音效文件
                    string PlayVoiceName = "";
                    // Playback goes ahead only when the converted text differs from this exact
                    // message.
                    if (sPlayStr != "金额超出范围")
                    {
                        // All clips for one payment are played in order on this one background
                        // thread, so the Sleep calls below pace them without blocking the caller.
                        // IsBackground lets the process exit while a sequence is still playing.
                        new Thread(delegate ()
                        {
                            // The cache key for the lead-in clip differs by pay way: "wxpay",
                            // "unionpay", "zfbpay", "cashpay" or "paysuccess". Each file therefore
                            // gets its own SoundPlayer entry.
                            string playPaywayName = "";
                            //播放：支付成功??
                            if (iWeiZhiFuType == Constants.PAY_WECHAT)
                            {//微信支付
                                playPaywayName = "wxpay";

                                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\wxpay.wav";
                            }
                            else if (iWeiZhiFuType == Constants.PAY_UNIONPAY)
                            {//银行支付
                                playPaywayName = "unionpay";

                                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\unionpay.wav";
                            }
                            else if (iWeiZhiFuType == Constants.PAY_ALIPAY)
                            {//支付宝支付
                                playPaywayName = "zfbpay";

                                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\zfbpay.wav";
                            }
                            else
                            {
                                // Cash gets its own clip only when cashpay_success.wav exists.
                                // Otherwise it falls back to the generic pay_success.wav like any
                                // other pay way.
                                if (iWeiZhiFuType == Constants.PAY_CASH && System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Sound\\cashpay_success.wav"))
                                {
                                    playPaywayName = "cashpay";
                                    PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\cashpay_success.wav";
                                }
                                else
                                {
                                    playPaywayName = "paysuccess";

                                    PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\pay_success.wav";
                                }
                            }

                            // The lock covers only the lookup. The player is used after the lock
                            // is released.
                            BYPlayerInfo player;
                            lock (loadPlayerList)
                            player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playPaywayName));

                            // A cached player is replayed without checking the file again. A clip
                            // deleted after the first play can still play from the player already
                            // created.
                            if (player != null)
                            {
                                try
                                {
                                    player.soundPlayer.Play();
                                    // SoundPlayer.Play returns without waiting for the clip to
                                    // finish. This pause keeps the lead-in from being cut off by
                                    // the first amount character. It is shorter than the 1800 ms
                                    // used after a first-time load.
                                    Thread.Sleep(1000);
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("PlaySoundWithMoney Ex0:" + ex.ToString());
                                }
                            }
                            else
                            {
                                // On first use the file must exist. If it is missing, only a log
                                // line is written and nothing is cached, so the check repeats on
                                // every payment.
                                if (System.IO.File.Exists(PlayVoiceName))
                                {
                                    try
                                    {
                                        // The player is added to the cache only after Play
                                        // succeeds. A file that throws on load is retried on the
                                        // next payment instead of being cached.
                                        SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                        p.Play();
                                        lock (loadPlayerList)
                                        loadPlayerList.Add(new BYPlayerInfo()
                                        {
                                            name = playPaywayName,
                                            soundPlayer = p
                                        });
                                        Log4NetService.NotesToFile("PayVoice SoundPlayer Load " + PlayVoiceName + ",playPaywayName=" + playPaywayName);
                                        // The first play of a clip also has to load the file,
                                        // which is a likely reason for a longer wait than the 1000
                                        // ms used for a cached replay.
                                        Thread.Sleep(1800);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log4NetService.NotesToFile("PlaySoundWithMoney Ex1:" + ex.ToString());
                                    }
                                }
                                else
                                {
                                    Log4NetService.NotesToFile("PayVoice SoundPlayer file not exists " + PlayVoiceName);
                                }
                            }

                            // The configured gap between amount characters is clamped to 400–1000
                            // ms. For example, 250 becomes 400, 1500 becomes 1000 and 600 stays
                            // 600.
                            int playIntevel = CommBusiness.systemParam.PlayVoiceIntevel;
                            Log4NetService.NotesToFile("播放间隔:" + playIntevel);
                            if (playIntevel < 400)
                            {
                                playIntevel = 400;
                            }
                            if (playIntevel > 1000)
                            {
                                playIntevel = 1000;
                            }

                            // Each character of the rewritten text is one clip. For "十二点三五元" the
                            // clips played are 十, 二, 点, 三, 五 and 元. Each is cached under the
                            // character itself.
                            for (int i = 0; i < sPlayStr.Length; i++)
                            {
                                string playMoney = sPlayStr.Substring(i, 1);
                                lock (loadPlayerList)
                                player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playMoney));
                                if (player != null)
                                {
                                    try
                                    {
                                        player.soundPlayer.Play();
                                    }
                                    catch (Exception ex)
                                    {
                                        Log4NetService.NotesToFile("PlaySoundWithMoney Ex2:" + ex.ToString());
                                    }
                                }
                                else
                                {
                                    // A character without a matching .wav in the Sound folder is
                                    // logged and skipped. The sleep below still runs, so it leaves
                                    // a silent gap of one interval.
                                    PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + playMoney + ".wav";
                                    if (System.IO.File.Exists(PlayVoiceName))
                                    {
                                        try
                                        {
                                            SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                            p.Play();
                                            lock (loadPlayerList)
                                            loadPlayerList.Add(new BYPlayerInfo()
                                            {
                                                name = playMoney,
                                                soundPlayer = p
                                            });
                                            Log4NetService.NotesToFile("PayVoice SoundPlayer Load " + PlayVoiceName + ",playMoney=" + playMoney);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log4NetService.NotesToFile("PlaySoundWithMoney Ex3:" + ex.ToString());
                                        }
                                    }
                                    else
                                    {
                                        Log4NetService.NotesToFile("PayVoice SoundPlayer file not exists " + PlayVoiceName);
                                    }
                                }

                                // The pause follows every character, including the last, because
                                // Play does not block and the next clip would otherwise start over
                                // this one.
                                Thread.Sleep(playIntevel);
                            }
                        })
                        { IsBackground = true }.Start();
                    }
                }
            }
        }

        /// <summary>
        /// 根据状态播放提示音文件
        /// </summary>
        /// <param name="PlayWavFlag">播放标识</param>
        public static void PlayWavFileSpecifiedNumber(WeiZhiFuBillStatus PlayWavFlag, string iWeiZhiFuType = "", int playVoiceCount = 0)
        {
            // When voice prompts are off, only the payment, refund and member-pay statuses are
            // silenced. Order and product alerts still play.
            if (CommBusiness.systemParam.AliPayPlayVoice != "1")
            {//不开启就不播放支付、退款类提醒
                if (PlayWavFlag == WeiZhiFuBillStatus.PayOK || PlayWavFlag == WeiZhiFuBillStatus.PayFail
                    || PlayWavFlag == WeiZhiFuBillStatus.RefundOK || PlayWavFlag == WeiZhiFuBillStatus.RefundFail
                    || PlayWavFlag == WeiZhiFuBillStatus.VipPayOK)
                {
                    return;
                }
            }
            try
            {
                string sWavFileName = "";
                // The enum is switched as an int, so alias members with the same value, such as
                // Success or 准备打印单据, pick the same file as the member they alias.
                switch ((int)PlayWavFlag)
                {
                    // For cash, cashpay_success.wav is chosen only if it exists. For every other
                    // case, including an empty pay id, pay_success.wav is used.
                    case (int)WeiZhiFuBillStatus.PayOK:
                        bool isSetCashpay = true;
                        if (!string.IsNullOrWhiteSpace(iWeiZhiFuType))
                        {
                            if (iWeiZhiFuType == Constants.PAY_CASH && System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Sound\\cashpay_success.wav"))
                            {
                                isSetCashpay = false;
                                sWavFileName = "cashpay_success.wav";
                            }
                        }
                        if (isSetCashpay)
                        {
                            sWavFileName = "pay_success.wav";
                        }
                        break;
                    case (int)WeiZhiFuBillStatus.PayFail:
                        sWavFileName = "pay_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundOK:
                        sWavFileName = "refund_success.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundFail:
                        sWavFileName = "refund_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.NewOrder:
                        sWavFileName = "neworder.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderRecv:
                        sWavFileName = "rider_recv.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderCancel:
                        sWavFileName = "rider_cancel.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.CancelOrder:
                        sWavFileName = "cancel_order.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.ReminderOrder:
                        sWavFileName = "reminder_order.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.VipPayOK:
                        sWavFileName = "vippay_success.wav";

                        break;
                    case (int)WeiZhiFuBillStatus.WechatPayPwd:
                        sWavFileName = "wechatpwd.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.ProductNotExists:
                        sWavFileName = "prodnotexists.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.SaleDetailNotExists:
                        sWavFileName = "saledetailnotexists.wav";
                        break;
                }

                string PlayVoiceName = "";
                // A status with no case leaves the name empty. The path then names the Sound
                // folder itself, File.Exists returns false for a folder, and nothing plays.
                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
                if (System.IO.File.Exists(PlayVoiceName))
                {
                    // playedCount is shared with the previous player. It is reset only when a
                    // previous player exists. The earlier player is not stopped here, only its
                    // reference is dropped.
                    if (_MediaPlayer != null)
                    {
                        playedCount = 0;
                        _MediaPlayer = null;
                    }
                    // This runs synchronously on the application dispatcher, so the calling thread
                    // waits until the player is created and started. MediaEnded is raised on that
                    // dispatcher thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    { //主线程中执行外部传进来的方法
                        _MediaPlayer = new System.Windows.Media.MediaPlayer();
                        // For playVoiceCount of 0 or 1, no handler is attached and the clip plays
                        // exactly once.
                        if (playVoiceCount > 1)
                        {
                            _MediaPlayer.MediaEnded += (sender, e) =>
                            {
                                // Trace for playVoiceCount 3: the first Play makes playedCount 1.
                                // The first end event raises it to 2 and replays. The second
                                // raises it to 3 and replays. The third end event sees 3 >= 3 and
                                // stops, for three plays in all.
                                if (playedCount >= playVoiceCount)
                                {
                                    return;
                                }
                                playedCount++;
                                ((System.Windows.Media.MediaPlayer)sender).Open(new Uri(PlayVoiceName, UriKind.RelativeOrAbsolute));
                                ((System.Windows.Media.MediaPlayer)sender).Play();
                            };
                        }
                        _MediaPlayer.Volume = 1.0;
                        _MediaPlayer.Open(new Uri(PlayVoiceName, UriKind.RelativeOrAbsolute));
                        _MediaPlayer.Play();
                        // The increment happens after Play, so the first run counts as play number
                        // one when the MediaEnded handler compares against playVoiceCount.
                        playedCount++;
                    }), null);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PlayWavFile异常：" + ex.Message);
            }

        }
        /// <summary>
        /// Holds the most recent MediaPlayer from any of the MediaPlayer-based methods. Each new
        /// call replaces it, and the static reference is what keeps the current player reachable
        /// while it plays.
        /// </summary>
        private static System.Windows.Media.MediaPlayer _MediaPlayer = null;
        /// <summary>
        /// Counts plays of the current repeated clip for PlayWavFileSpecifiedNumber. Only that
        /// method reads or changes it.
        /// </summary>
        private static int playedCount { get; set; } = 0;
        /// <summary>
        /// 根据状态播放提示音文件
        /// </summary>
        /// <param name="PlayWavFlag">播放标识
        /// </param>
        public static void PlayWavFile(WeiZhiFuBillStatus PlayWavFlag, string iWeiZhiFuType = "")
        {
            // The gate and the file choice below match PlayWavFileSpecifiedNumber. This overload
            // differs only in playing once on a new background thread instead of through the
            // dispatcher.
            if (CommBusiness.systemParam.AliPayPlayVoice != "1")
            {//不开启就不播放支付、退款类提醒
                if (PlayWavFlag == WeiZhiFuBillStatus.PayOK || PlayWavFlag == WeiZhiFuBillStatus.PayFail
                    || PlayWavFlag == WeiZhiFuBillStatus.RefundOK || PlayWavFlag == WeiZhiFuBillStatus.RefundFail
                    || PlayWavFlag == WeiZhiFuBillStatus.VipPayOK)
                {
                    return;
                }
            }
            try
            {
                string sWavFileName = "";
                switch ((int)PlayWavFlag)
                {
                    case (int)WeiZhiFuBillStatus.PayOK:
                        bool isSetCashpay = true;
                        if (!string.IsNullOrWhiteSpace(iWeiZhiFuType))
                        {
                            if (iWeiZhiFuType == Constants.PAY_CASH && System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Sound\\cashpay_success.wav"))
                            {
                                isSetCashpay = false;
                                sWavFileName = "cashpay_success.wav";
                            }
                        }
                        if (isSetCashpay)
                        {
                            sWavFileName = "pay_success.wav";
                        }
                        break;
                    case (int)WeiZhiFuBillStatus.PayFail:
                        sWavFileName = "pay_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundOK:
                        sWavFileName = "refund_success.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundFail:
                        sWavFileName = "refund_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.NewOrder:
                        sWavFileName = "neworder.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderRecv:
                        sWavFileName = "rider_recv.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderCancel:
                        sWavFileName = "rider_cancel.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.CancelOrder:
                        sWavFileName = "cancel_order.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.ReminderOrder:
                        sWavFileName = "reminder_order.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.VipPayOK:
                        sWavFileName = "vippay_success.wav";

                        break;
                    case (int)WeiZhiFuBillStatus.WechatPayPwd:
                        sWavFileName = "wechatpwd.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.ProductNotExists:
                        sWavFileName = "prodnotexists.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.SaleDetailNotExists:
                        sWavFileName = "saledetailnotexists.wav";
                        break;
                }

                string PlayVoiceName = "";
                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
                if (System.IO.File.Exists(PlayVoiceName))
                {
                    // Creating the player on this new thread lets the caller return at once. File
                    // existence was already checked, so only player errors reach the inner catch.
                    new Thread(delegate ()
                    {
                        try
                        {
                            // The earlier player is not stopped; assigning a new one below only
                            // replaces the shared reference.
                            if (_MediaPlayer != null)
                            {
                                _MediaPlayer = null;
                            }
                            _MediaPlayer = new System.Windows.Media.MediaPlayer();
                            _MediaPlayer.Open(new Uri(PlayVoiceName, UriKind.RelativeOrAbsolute));
                            _MediaPlayer.Volume = 1.0;
                            _MediaPlayer.Play();
                        }
                        catch (Exception ex)
                        {
                            Log4NetService.NotesToFile("PlayWavFile Exception:" + ex.ToString());
                        }
                    })
                    { IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PlayWavFile异常：" + ex.Message);
            }

        }

        /// <summary>
        /// Plays any file under the Sound folder by name, with no enable check. A null, empty or
        /// whitespace name returns without playing.
        /// </summary>
        public static void PlayWavFile(string fileName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }
                string playVoiceFilePath = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + fileName;
                if (System.IO.File.Exists(playVoiceFilePath))
                {
                    new Thread(delegate ()
                    {
                        try
                        {
                            if (_MediaPlayer != null)
                            {
                                _MediaPlayer = null;
                            }
                            _MediaPlayer = new System.Windows.Media.MediaPlayer();
                            _MediaPlayer.Open(new Uri(playVoiceFilePath, UriKind.RelativeOrAbsolute));
                            _MediaPlayer.Volume = 1.0;
                            _MediaPlayer.Play();
                        }
                        catch (Exception ex)
                        {
                            Log4NetService.NotesToFile(string.Format("PlayWavFile Exception:{0}", ex));
                        }
                    })
                    { IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PlayWavFile异常：" + ex.Message);
            }
        }


        /// <summary>
        /// Plays the VipPayStart clip, then the paid amount. When economytotal is positive, it then
        /// plays the VipPayEnd clip and the saved amount, all on one background thread.
        /// </summary>
        public static void NanNingVipPayPlaySoundWithMoney(decimal mplaytotal, decimal economytotal)
        {
            // Both amounts are converted on the calling thread before the thread starts, and only
            // the paid amount decides whether anything plays.
            Log4NetService.NotesToFile("定制模式 开始播放语音");

            //将金额转换为中文大小写
            string sPlayStr = new NumberConvertHelper(mplaytotal).ToString();
            // The saved amount goes through the same "元/角/分" rewrite as the paid amount. For
            // example, "三元五角" becomes "三点五元".
            string sEconomyPlayStr = new NumberConvertHelper(economytotal).ToString();

            //小数点后有金额的前面已经加上了“角、分”
            string strIps = "";
            string strDian = "";
            int iIndex = sPlayStr.IndexOf("元"); ;
            Log4NetService.NotesToFile("播放的内容：" + sPlayStr + "；节省金额：" + sEconomyPlayStr);
            try
            {
                if (iIndex >= 0)   //有几角几分
                {
                    strDian = sPlayStr.Substring(0, iIndex);
                    strIps = sPlayStr.Substring(iIndex + 1);
                    if (!string.IsNullOrWhiteSpace(strIps))
                    {
                        sPlayStr = strDian + "点" + strIps.Replace("角", "").Replace("分", "") + "元";
                    }
                }
                else
                {
                    if (sPlayStr.IndexOf("角") >= 0)    //只有几角几分
                    {
                        sPlayStr = "零点" + sPlayStr.Replace("角", "").Replace("分", "") + "元";
                    }
                    else                                //只有几分
                    {
                        sPlayStr = "零点零" + sPlayStr.Replace("分", "") + "元";
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("转换语音播放金额异常：" + ex.Message);
            }

            // The working variables are cleared so the second rewrite starts fresh and does not
            // reuse pieces of the paid-amount text.
            strIps = "";
            strDian = "";
            iIndex = sEconomyPlayStr.IndexOf("元"); ;
            try
            {
                if (iIndex >= 0)   //有几角几分
                {
                    strDian = sEconomyPlayStr.Substring(0, iIndex);
                    strIps = sEconomyPlayStr.Substring(iIndex + 1);
                    if (!string.IsNullOrWhiteSpace(strIps))
                    {
                        sEconomyPlayStr = strDian + "点" + strIps.Replace("角", "").Replace("分", "") + "元";
                    }
                }
                else
                {
                    if (sEconomyPlayStr.IndexOf("角") >= 0)    //只有几角几分
                    {
                        sEconomyPlayStr = "零点" + sEconomyPlayStr.Replace("角", "").Replace("分", "") + "元";
                    }
                    else                                //只有几分
                    {
                        sEconomyPlayStr = "零点零" + sEconomyPlayStr.Replace("分", "") + "元";
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("转换语音播放金额异常：" + ex.Message);
            }


            //播放音效文件
            string PlayVoiceName = "";
            // If the paid amount matches this message, the saved amount is not played either,
            // because both are inside this one thread.
            if (sPlayStr != "金额超出范围")
            {
                new Thread(delegate ()
                {
                    //播放前置文件
                    string playPaywayName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\VipPayStart.wav";
                    // The lead-in clip is optional. Without VipPayStart.wav the sequence starts
                    // straight with the amount characters.
                    if (System.IO.File.Exists(playPaywayName))
                    {
                        try
                        {
                            // The start and end clips are cached under their full file path,
                            // unlike the amount characters, which use the bare character as key.
                            BYPlayerInfo player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playPaywayName));
                            if (player != null)
                            {
                                try
                                {
                                    player.soundPlayer.Play();
                                    // Each pause of 2000 ms lets the lead-in finish before the
                                    // first amount character starts, because Play does not block.
                                    Thread.Sleep(2000);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(playPaywayName))
                                {
                                    try
                                    {
                                        SoundPlayer p = new SoundPlayer(playPaywayName);
                                        p.Play();
                                        lock (loadPlayerList)
                                        loadPlayerList.Add(new BYPlayerInfo()
                                        {
                                            name = playPaywayName,
                                            soundPlayer = p
                                        });
                                        Thread.Sleep(2000);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    //播放实付金额
                    int playIntevel = CommBusiness.systemParam.PlayVoiceIntevel;
                    // This applies the same 400–1000 ms clamp as the other amount readers. It is
                    // read once here and again before the saved amount.
                    if (playIntevel < 400)
                    {
                        playIntevel = 400;
                    }
                    if (playIntevel > 1000)
                    {
                        playIntevel = 1000;
                    }
                    // Amount characters without a .wav file are skipped silently here. Unlike
                    // PlaySoundWithMoney, nothing is logged.
                    for (int i = 0; i < sPlayStr.Length; i++)
                    {
                        string playMoney = sPlayStr.Substring(i, 1);
                        BYPlayerInfo player;
                        lock (loadPlayerList)
                        player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playMoney));
                        if (player != null)
                        {
                            try
                            {
                                player.soundPlayer.Play();
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + playMoney + ".wav";
                            if (System.IO.File.Exists(PlayVoiceName))
                            {
                                try
                                {
                                    SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                    p.Play();
                                    lock (loadPlayerList)
                                    loadPlayerList.Add(new BYPlayerInfo()
                                    {
                                        name = playMoney,
                                        soundPlayer = p
                                    });
                                }
                                catch
                                {
                                }
                            }
                        }

                        Thread.Sleep(playIntevel);
                    }


                    //播放节省了xx元
                    if (economytotal > 0)
                    {
                        // A short 200 ms gap separates the last paid-amount character from the
                        // saved-amount part.
                        Thread.Sleep(200);

                        // The same variable now holds the end clip's path. If VipPayEnd.wav is
                        // missing, the saved amount is still read, with no lead-in.
                        playPaywayName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\VipPayEnd.wav";
                        if (System.IO.File.Exists(playPaywayName))
                        {
                            BYPlayerInfo player;
                            lock (loadPlayerList)
                            player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playPaywayName));
                            if (player != null)
                            {
                                try
                                {
                                    player.soundPlayer.Play();
                                    Thread.Sleep(2000);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(playPaywayName))
                                {
                                    try
                                    {
                                        SoundPlayer p = new SoundPlayer(playPaywayName);
                                        p.Play();
                                        lock (loadPlayerList)
                                        loadPlayerList.Add(new BYPlayerInfo()
                                        {
                                            name = playPaywayName,
                                            soundPlayer = p
                                        });
                                        Thread.Sleep(2000);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        // The interval is read from systemParam again, so a setting changed while
                        // the paid amount was playing applies to the saved amount.
                        playIntevel = CommBusiness.systemParam.PlayVoiceIntevel;
                        if (playIntevel < 400)
                        {
                            playIntevel = 400;
                        }
                        if (playIntevel > 1000)
                        {
                            playIntevel = 1000;
                        }
                        // The saved amount is read with the same per-character clip lookup and
                        // cache as the paid amount.
                        for (int i = 0; i < sEconomyPlayStr.Length; i++)
                        {
                            string playMoney = sEconomyPlayStr.Substring(i, 1);
                            BYPlayerInfo player;
                            lock (loadPlayerList)
                            player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playMoney));
                            if (player != null)
                            {
                                try
                                {
                                    player.soundPlayer.Play();
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + playMoney + ".wav";
                                if (System.IO.File.Exists(PlayVoiceName))
                                {
                                    try
                                    {
                                        SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                        p.Play();
                                        lock (loadPlayerList)
                                        loadPlayerList.Add(new BYPlayerInfo()
                                        {
                                            name = playMoney,
                                            soundPlayer = p
                                        });
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            Thread.Sleep(playIntevel);
                        }
                    }
                })
                { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Speaks one synthesized sentence such as "微信收款12.5元" instead of chaining clips. It is
        /// reached from PlaySoundWithMoney and ZhengYuanPlaySound when AliPayPlayVoiceTwo is "1".
        /// </summary>
        public static void PlaySoundWithMoneyTwo(string iWeiZhiFuType, decimal mplaytotal)
        {
            // With amount reading off, mode two also falls back to the single status clip, the
            // same as the clip mode in PlaySoundWithMoney.
            if (CommBusiness.systemParam.AliPayPlayAmt != "1")
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        PlayWavFile(WeiZhiFuBillStatus.PayOK, iWeiZhiFuType);
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("支付成功语音模式2播报异常:" + ex.ToString());
                    }
                });
                return;
            }
            string strPayWay = "";
            // sign chooses the sentence form. 1 gives "<way>收款<amount>元"; 2, used only for the
            // member card, gives "<way>支付成功<amount>元".
            int sign = 1;
            if (iWeiZhiFuType == Constants.PAY_WECHAT)
            {//微信支付
                strPayWay = "微信";
            }
            else if (iWeiZhiFuType == Constants.PAY_ALIPAY)
            {//支付宝支付
                strPayWay = "支付宝";
            }
            else if (iWeiZhiFuType == Constants.PAY_UNIONPAY)
            {//银行支付
                strPayWay = "云闪付";
            }
            else if (iWeiZhiFuType == Constants.PAY_MEMBERCARD)
            {//会员储值卡支付
                // For the member card the sentence reads "会员支付成功…元" rather than "会员收款…元".
                strPayWay = "会员";
                sign = 2;
            }
            else if (iWeiZhiFuType == Constants.PAY_DCPAY)
            {//DC支付
                strPayWay = "数字人民币";
            }
            else if (iWeiZhiFuType == Constants.yunming)
            {
                strPayWay = "数字人民币";
            }
            else if (iWeiZhiFuType == Constants.cdvip)
            {
                strPayWay = "畅达会员";
            }
            string voice = "";
            if (sign == 1)
            {
                // The "#0.##" format drops trailing zeros and keeps at most two decimals. For
                // example, 12.50 gives "12.5", 3.00 gives "3" and 0.05 gives "0.05". An unknown
                // pay id leaves strPayWay empty, giving "收款3元".
                voice = strPayWay + "收款" + mplaytotal.ToString("#0.##") + "元";
            }
            else
            {
                voice = strPayWay + "支付成功" + mplaytotal.ToString("#0.##") + "元";
            }
            // The id "1001" overrides the sentences above with a plain "支付成功<amount>元".
            // ZhengYuanPlaySound passes exactly this id.
            if (iWeiZhiFuType == "1001")
            {
                voice = "支付成功" + mplaytotal.ToString("#0.##") + "元";
            }
            // The sentence is spoken on a pool task because Speak blocks until speech ends.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // This lazy creation is shared with SelfSpeak. Here it always sets volume 100,
                    // so if this runs first, SelfPlayVoiceVolume is never applied.
                    if (speech == null)
                    {
                        speech = new System.Speech.Synthesis.SpeechSynthesizer();
                        speech.SelectVoiceByHints(System.Speech.Synthesis.VoiceGender.NotSet);
                        //语速
                        speech.Rate = -1;
                        speech.Volume = 100;
                    }
                    // Calls from overlapping tasks use the same synthesizer instance.
                    speech.Speak(voice);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("支付成功语音模式2播报异常:" + ex.ToString());
                }
            });
        }

        /// <summary>
        /// Speaks the configured self-service prompt text for scanning or choosing a pay way.
        /// Without mode two it falls back to the matching WAV clip.
        /// </summary>
        public static void SelfSpeak(EnumSelfPlayVoiceType voiceType)
        {
            // None is filtered out before the mode check, so it neither speaks nor plays a clip.
            if (voiceType == EnumSelfPlayVoiceType.None)
            {
                return;
            }
            // This checks AliPayPlayVoiceTwo but not AliPayPlayVoice, so self-service prompts play
            // even when payment prompts are switched off.
            if (CommBusiness.systemParam.AliPayPlayVoiceTwo != "1")
            {
                SelfPlayWAVFile(voiceType);
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    int _volume = 100;
                    // The configured volume is read only when the synthesizer is created. On later
                    // calls the existing instance keeps whatever volume it was created with.
                    if (speech == null)
                    {
                        if (CommBusiness.systemParam != null && !string.IsNullOrWhiteSpace(CommBusiness.systemParam.SelfPlayVoiceVolume))
                        {
                            // A failed parse sets _volume to 0, which the range check below turns
                            // back into 100. For example, "abc" gives 100, "150" gives 100 and
                            // "60" gives 60.
                            int.TryParse(CommBusiness.systemParam.SelfPlayVoiceVolume, out _volume);

                            if (_volume <= 0 || _volume > 100)
                            {
                                _volume = 100;
                            }
                        }
                        speech = new System.Speech.Synthesis.SpeechSynthesizer();
                        speech.SelectVoiceByHints(System.Speech.Synthesis.VoiceGender.NotSet);
                        //语速
                        speech.Rate = -1;
                        //音量
                        speech.Volume = _volume;
                    }

                    // Only the two prompt types are spoken. Any other value leaves the task with
                    // no speech.
                    switch (voiceType)
                    {
                        case EnumSelfPlayVoiceType.ScannBarcode:
                            speech.Speak(CommBusiness.systemParam.SelfShoppingPlayVoiceText);
                            break;
                        case EnumSelfPlayVoiceType.SelectPayay:
                            speech.Speak(CommBusiness.systemParam.SelfPaywayPlayVoiceText);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("语音提醒Speak异常:" + ex.ToString());
                }
            });
        }

        /// <summary>
        /// Previews a prompt with a caller-chosen volume and mode, such as from a settings screen,
        /// without touching the shared synthesizer.
        /// </summary>
        public static void SpeakTest(string text, int _volume = 100, string AliPayPlayVoiceTwo = "0")
        {
            // In clip mode the preview always plays the scan-barcode clip, whatever the text.
            if (AliPayPlayVoiceTwo != "1")
            {
                SelfPlayWAVFile(EnumSelfPlayVoiceType.ScannBarcode);
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // A fresh synthesizer per call lets the preview use the given volume, because
                    // the shared one keeps the volume it was created with.
                    var _speech = new System.Speech.Synthesis.SpeechSynthesizer();
                    _speech.SelectVoiceByHints(System.Speech.Synthesis.VoiceGender.NotSet);
                    //语速
                    _speech.Rate = -1;
                    //音量
                    _speech.Volume = _volume;

                    _speech.Speak(text);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("试听语音提醒Speak异常:" + ex.ToString());
                }
            });
        }

        /// <summary>
        /// Plays the self-service clip for a prompt type through the SoundPlayer cache, keyed by
        /// "ScannBarcode" or "SelectPayay".
        /// </summary>
        public static void SelfPlayWAVFile(EnumSelfPlayVoiceType voiceType)
        {
            Task.Factory.StartNew(() =>
            {
                string voiceName = "";
                string sWavFileName = "";
                switch (voiceType)
                {
                    case EnumSelfPlayVoiceType.ScannBarcode:
                        voiceName = "ScannBarcode";
                        sWavFileName = "scanbarcode.wav";
                        break;
                    case EnumSelfPlayVoiceType.SelectPayay:
                        voiceName = "SelectPayay";
                        sWavFileName = "selectpayway.wav";
                        break;
                    // Any other prompt type ends the task before the cache is touched.
                    default:
                        return;
                }
                // A cached player is reused on later calls. A missing file is only checked on
                // first use and is never logged.
                BYPlayerInfo player = loadPlayerList.FirstOrDefault(c => c.name.Equals(voiceName));
                if (player != null)
                {
                    try
                    {
                        player.soundPlayer.Play();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    string PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
                    if (System.IO.File.Exists(PlayVoiceName))
                    {
                        try
                        {
                            SoundPlayer p = new SoundPlayer(PlayVoiceName);
                            p.Play();
                            lock (loadPlayerList)
                            loadPlayerList.Add(new BYPlayerInfo()
                            {
                                name = voiceName,
                                soundPlayer = p
                            });
                        }
                        catch
                        {
                        }
                    }
                }
            });
        }

        /// <summary>
        /// A simpler payment-status player. Here the enable flag silences every status, not only
        /// the payment ones. PayOK always uses pay_success.wav, and a new SoundPlayer is made on
        /// each call.
        /// </summary>
        public static void SelfPlayPayWavFile(WeiZhiFuBillStatus PlayWavFlag)
        {
            try
            {
                // A systemParam that is null throws here, and the catch below logs it.
                if (CommBusiness.systemParam.AliPayPlayVoice != "1")
                {//不开启就不播放
                    Log4NetService.NotesToFile("自助程序语音设置为：不播放");
                    return;
                }
                Log4NetService.NotesToFile("自助程序语音开始播放");
                string sWavFileName = "";
                // VipPayOK, WechatPayPwd and the product statuses have no case here. They leave
                // the file name empty, the folder path fails File.Exists and nothing plays.
                switch ((int)PlayWavFlag)
                {
                    case (int)WeiZhiFuBillStatus.PayOK:
                        sWavFileName = "pay_success.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.PayFail:
                        sWavFileName = "pay_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundOK:
                        sWavFileName = "refund_success.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RefundFail:
                        sWavFileName = "refund_faild.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.NewOrder:
                        sWavFileName = "neworder.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderRecv:
                        sWavFileName = "rider_recv.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.RiderCancel:
                        sWavFileName = "rider_cancel.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.CancelOrder:
                        sWavFileName = "cancel_order.wav";
                        break;
                    case (int)WeiZhiFuBillStatus.ReminderOrder:
                        sWavFileName = "reminder_order.wav";
                        break;
                }

                string PlayVoiceName = "";
                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
                // The SoundPlayer is created and started on a new background thread. Errors raised
                // there are outside the surrounding try.
                if (System.IO.File.Exists(PlayVoiceName))
                {
                    new Thread(delegate ()
                    {
                        SoundPlayer sp = new SoundPlayer(PlayVoiceName);
                        sp.Play();
                    })
                    { IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PlayWavFile异常：" + ex.Message);
            }

        }

        /// <summary>
        /// 根据状态播放提示音文件
        /// </summary>
        /// <param name="sWavFileName">文件名称</param>
        public static void ScanPlaySound(string sWavFileName)
        {
            // sWavFileName is relative to the Sound folder. A missing file plays nothing, and
            // errors on the playing thread are swallowed without a log.
            string PlayVoiceName = "";
            PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
            if (System.IO.File.Exists(PlayVoiceName))
            {
                new Thread(delegate ()
                {
                    try
                    {
                        SoundPlayer sp = new SoundPlayer(PlayVoiceName);
                        sp.Play();
                    }
                    catch
                    {

                    }
                })
                { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 根据状态播放提示音文件
        /// </summary>
        /// <param name="sWavFileName">文件名称</param>
        public static void ScanPlayTipSound(string sWavFileName)
        {
            // Builds its path, checks the file and plays it the same way as ScanPlaySound.
            string PlayVoiceName = "";
            PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + sWavFileName;
            if (System.IO.File.Exists(PlayVoiceName))
            {
                new Thread(delegate ()
                {
                    try
                    {
                        SoundPlayer sp = new SoundPlayer(PlayVoiceName);
                        sp.Play();
                    }
                    catch
                    {

                    }
                })
                { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 根据金额播放语音提示音
        /// </summary>
        /// <param name="mplaytotal">金额</param>
        public static void YiMiWuLianPlaySound(decimal mplaytotal)
        {
            // Only the generic success clip plays. It is cached under "pay_success", the same key
            // ZhengYuanPlaySound uses, so both share one SoundPlayer.
            if (CommBusiness.systemParam.AliPayPlayVoice != "1")
            {//不开启就不播放
                return;
            }

            // The clip plays on a background thread so the caller does not wait for the 1800 ms
            // pause below.
            new Thread(delegate ()
            {
                //播放音效文件
                string playPaywayName = "";
                string PlayVoiceName = "";
                //播放：支付成功??
                playPaywayName = "pay_success";

                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\pay_success.wav";

                BYPlayerInfo player;
                lock (loadPlayerList)
                player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playPaywayName));

                if (player != null)
                {
                    try
                    {
                        player.soundPlayer.Play();
                        // Because this thread ends after the clip, the sleep only holds the
                        // thread; it does not delay any later sound.
                        Thread.Sleep(1800);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    if (System.IO.File.Exists(PlayVoiceName))
                    {
                        try
                        {
                            SoundPlayer p = new SoundPlayer(PlayVoiceName);
                            p.Play();
                            lock (loadPlayerList)
                            loadPlayerList.Add(new BYPlayerInfo()
                            {
                                name = playPaywayName,
                                soundPlayer = p
                            });
                            Thread.Sleep(1800);
                        }
                        catch
                        {
                        }
                    }
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 根据金额播放语音提示音
        /// </summary>
        /// <param name="mplaytotal">金额</param>
        public static void ZhengYuanPlaySound(decimal mplaytotal)
        {
            // The log line comes before the enable check, so it is written even when prompts are
            // off.
            Log4NetService.NotesToFile("正元一卡通开始播放语音");
            if (CommBusiness.systemParam.AliPayPlayVoice != "1")
            {//不开启就不播放
                return;
            }
            // Mode two passes the id "1001", which makes PlaySoundWithMoneyTwo speak
            // "支付成功<amount>元" without a pay-way name.
            if (CommBusiness.systemParam.AliPayPlayVoiceTwo == "1")
            {
                PlaySoundWithMoneyTwo("1001", mplaytotal);
            }
            else
            {
                //将金额转换为中文大小写
                string sPlayStr = new NumberConvertHelper(mplaytotal).ToString();

                //小数点后有金额的前面已经加上了“角、分”
                string strIps = "";
                string strDian = "";
                int iIndex = sPlayStr.IndexOf("元"); ;
                Log4NetService.NotesToFile("播放的内容：" + sPlayStr);
                try
                {
                    if (iIndex >= 0)   //有几角几分
                    {
                        strDian = sPlayStr.Substring(0, iIndex);
                        strIps = sPlayStr.Substring(iIndex + 1);
                        if (!string.IsNullOrWhiteSpace(strIps))
                        {
                            sPlayStr = strDian + "点" + strIps.Replace("角", "").Replace("分", "") + "元";
                        }
                    }
                    else
                    {
                        if (sPlayStr.IndexOf("角") >= 0)    //只有几角几分
                        {
                            sPlayStr = "零点" + sPlayStr.Replace("角", "").Replace("分", "") + "元";
                        }
                        else                                //只有几分
                        {
                            sPlayStr = "零点零" + sPlayStr.Replace("分", "") + "元";
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("转换语音播放金额异常：" + ex.Message);
                }

                //播放音效文件
                string PlayVoiceName = "";
                // Unlike PlaySoundWithMoney, this path does not check AliPayPlayAmt. With prompts
                // on and mode two off, the amount is always read after the success clip.
                if (sPlayStr != "金额超出范围")
                {
                    new Thread(delegate ()
                    {
                        //播放音效文件
                        string playPaywayName = "";
                        //播放：支付成功??
                        playPaywayName = "pay_success";
                        PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\pay_success.wav";
                        BYPlayerInfo player;
                        lock (loadPlayerList)
                        player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playPaywayName));
                        if (player != null)
                        {
                            try
                            {
                                player.soundPlayer.Play();
                                Thread.Sleep(1800);
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(PlayVoiceName))
                            {
                                try
                                {
                                    SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                    p.Play();
                                    lock (loadPlayerList)
                                    loadPlayerList.Add(new BYPlayerInfo()
                                    {
                                        name = playPaywayName,
                                        soundPlayer = p
                                    });
                                    Thread.Sleep(1800);
                                }
                                catch { }
                            }
                        }

                        // This uses the same 400–1000 ms clamp as the other amount readers, read
                        // inside the thread after the lead-in clip.
                        int playIntevel = CommBusiness.systemParam.PlayVoiceIntevel;
                        if (playIntevel < 400)
                        {
                            playIntevel = 400;
                        }
                        if (playIntevel > 1000)
                        {
                            playIntevel = 1000;
                        }

                        // Characters are played and cached exactly as in PlaySoundWithMoney.
                        // Missing files are skipped without logging.
                        for (int i = 0; i < sPlayStr.Length; i++)
                        {
                            string playMoney = sPlayStr.Substring(i, 1);
                            lock (loadPlayerList)
                            player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playMoney));
                            if (player != null)
                            {
                                try
                                {
                                    player.soundPlayer.Play();
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + playMoney + ".wav";
                                if (System.IO.File.Exists(PlayVoiceName))
                                {
                                    try
                                    {
                                        SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                        p.Play();
                                        lock (loadPlayerList)
                                        loadPlayerList.Add(new BYPlayerInfo()
                                        {
                                            name = playMoney,
                                            soundPlayer = p
                                        });
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            Thread.Sleep(playIntevel);
                        }

                    })
                    { IsBackground = true }.Start();

                }
            }
        }

        /// <summary>
        /// Reads out only the amount, with no lead-in clip and no enable check, so it plays even
        /// when AliPayPlayVoice is off.
        /// </summary>
        public static void PlayAmount(decimal mplaytotal)
        {
            Log4NetService.NotesToFile("开始播放金额");
            // Here the interval is read and clamped on the calling thread before conversion, not
            // inside the playback thread.
            int iPlayIntevel = CommBusiness.systemParam.PlayVoiceIntevel;
            if (iPlayIntevel < 400)
            {
                iPlayIntevel = 400;
            }
            if (iPlayIntevel > 1000)
            {
                iPlayIntevel = 1000;
            }

            //将金额转换为中文大小写
            string sPlayStr = new NumberConvertHelper(mplaytotal).ToString();

            //小数点后有金额的前面已经加上了“角、分”
            string strIps = "";
            string strDian = "";
            int iIndex = sPlayStr.IndexOf("元"); ;
            Log4NetService.NotesToFile("播放的内容：" + sPlayStr);
            try
            {
                if (iIndex >= 0)   //有几角几分
                {
                    strDian = sPlayStr.Substring(0, iIndex);
                    strIps = sPlayStr.Substring(iIndex + 1);
                    if (!string.IsNullOrWhiteSpace(strIps))
                    {
                        sPlayStr = strDian + "点" + strIps.Replace("角", "").Replace("分", "") + "元";
                    }
                }
                else
                {
                    if (sPlayStr.IndexOf("角") >= 0)    //只有几角几分
                    {
                        sPlayStr = "零点" + sPlayStr.Replace("角", "").Replace("分", "") + "元";
                    }
                    else                                //只有几分
                    {
                        sPlayStr = "零点零" + sPlayStr.Replace("分", "") + "元";
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("转换语音播放金额异常：" + ex.Message);
            }

            //播放音效文件
            string PlayVoiceName = "";
            // The conversion and the "点" rewrite above match PlaySoundWithMoney. For example, 0.05
            // read as "五分" becomes "零点零五元" and plays as 零, 点, 零, 五, 元.
            if (sPlayStr != "金额超出范围")
            {
                new Thread(delegate ()
                {
                    // Each character uses the shared cache, so digits loaded by any other amount
                    // reader are reused here.
                    for (int i = 0; i < sPlayStr.Length; i++)
                    {
                        string playMoney = sPlayStr.Substring(i, 1);
                        BYPlayerInfo player;
                        lock (loadPlayerList)
                        player = loadPlayerList.FirstOrDefault(c => c.name.Equals(playMoney));
                        if (player != null)
                        {
                            try
                            {
                                player.soundPlayer.Play();
                            }
                            catch (Exception ex)
                            {
                                Log4NetService.NotesToFile("PlayAmount Ex2:" + ex.ToString());
                            }
                        }
                        else
                        {
                            PlayVoiceName = AppDomain.CurrentDomain.BaseDirectory + "Sound\\" + playMoney + ".wav";
                            if (System.IO.File.Exists(PlayVoiceName))
                            {
                                try
                                {
                                    SoundPlayer p = new SoundPlayer(PlayVoiceName);
                                    p.Play();
                                    lock (loadPlayerList)
                                    loadPlayerList.Add(new BYPlayerInfo()
                                    {
                                        name = playMoney,
                                        soundPlayer = p
                                    });
                                    Log4NetService.NotesToFile("PayVoice PlayAmount Load " + PlayVoiceName + ",playMoney=" + playMoney);
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("PlayAmount Ex3:" + ex.ToString());
                                }
                            }
                            else
                            {
                                Log4NetService.NotesToFile("PlayAmount SoundPlayer file not exists " + PlayVoiceName);
                            }
                        }

                        Thread.Sleep(iPlayIntevel);
                    }

                })
                { IsBackground = true }.Start();

            }
        }

        /// <summary>
        /// Pairs a cache key with the SoundPlayer made for it. The key is a short name, a single
        /// amount character or a full file path, depending on the caller.
        /// </summary>
        private class BYPlayerInfo
        {
            /// <summary>
            /// Compared with string.Equals, so keys are case- and culture-exact. "ScannBarcode" and
            /// "scannbarcode" would be different entries.
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// The player is stored after its first Play and is replayed, never recreated, for
            /// every later lookup of the same key.
            /// </summary>
            public SoundPlayer soundPlayer { get; set; }
        }
        #endregion

        #region 枚举
        /// <summary>
        /// 账务单提醒枚举
        /// </summary>
        public enum WeiZhiFuBillStatus
        {
            /// <summary>
            /// 支付成功
            /// </summary>
            PayOK = 2,
            /// <summary>
            /// 支付失败
            /// </summary>
            PayFail = 8,

            /// <summary>
            /// 退款成功
            /// </summary>
            RefundOK = 11,
            /// <summary>
            /// 退款失败
            /// </summary>
            RefundFail = 12,

            /// <summary>
            /// 新订单提醒
            /// </summary>
            NewOrder = 13,
            /// <summary>
            /// 骑手接单提醒
            /// </summary>
            RiderRecv = 15,
            /// <summary>
            /// 骑手取消订单提醒
            /// </summary>
            RiderCancel = 16,
            /// <summary>
            /// 商家取消订单提醒
            /// </summary>
            CancelOrder = 17,
            /// <summary>
            /// 订单超时提醒
            /// </summary>
            ReminderOrder = 18,
            /// <summary>
            /// 会员卡支付成功
            /// </summary>
            VipPayOK = 19,
            /// <summary>
            /// 检测到微信密码支付，请使用微信或支付宝扫码
            /// </summary>
            WechatPayPwd = 20,
            /// <summary>
            /// 商品无效
            /// </summary>
            ProductNotExists = 21,
            /// <summary>
            /// 商品数量超过库存量
            /// </summary>
            SaleDetailNotExists = 22,

            // 收银界面使用的名称
            Success = PayOK,
            /// <summary>
            /// Each alias shares the numeric value of the member it names. Success is 2 like PayOK
            /// and Fail is 8 like PayFail, so the int switches and the enable checks treat them
            /// identically.
            /// </summary>
            Fail = PayFail,
            /// <summary>
            /// With value 20, this alias selects wechatpwd.wav in PlayWavFile and plays nothing in
            /// SelfPlayPayWavFile, which has no case for it.
            /// </summary>
            支付犹豫状态等待输密码 = WechatPayPwd,
            /// <summary>
            /// With value 19, this alias selects vippay_success.wav in PlayWavFile. It is also
            /// silenced when AliPayPlayVoice is off, the same as VipPayOK.
            /// </summary>
            准备打印单据 = VipPayOK,
        }
        #endregion 枚举
    }
}
