/*
 * Builds and looks up the string names of the chat channels for each chat country, and reads and
 * writes the remembered default channel. A lazily created singleton fills two lookup tables once,
 * in its constructor. The tables hold the public channel names, in the form "Country:n", and the
 * status channel names, in the form "Country:n:s". The indexers clamp their numeric arguments and
 * return entries from these tables. The static helpers go the other way: they classify a channel
 * name and split it back into a country and a channel number. GetDefaultChannel and
 * SetDefaultChannel store a channel name in PlayerPrefs so it can be rejoined later.
 */
using System;
using UnityEngine;

namespace Chat
{
    public class ChatChannelManager
    {
        /// <summary>
        /// Sets the number of public channels per country, so valid channel numbers are 0 and 1. It
        /// is also the second dimension of both tables.
        /// </summary>
        public const int CHANNEL_COUNT = 2;
        /// <summary>
        /// Sets the number of status channels under each public channel, so valid status numbers
        /// are 0 to 5.
        /// </summary>
        public const int STATUS_CHANNEL_COUNT = 6;
        /// <summary>
        /// Unlike the generated names, this name contains no colon, so it is told apart by exact
        /// comparison in IsNoticeChannel.
        /// </summary>
        public const string NOTICE_CHANNEL = "goldensand-notice";
        /// <summary>
        /// PlayerPrefs key under which SetDefaultChannel stores, and GetDefaultChannel reads, the
        /// last successfully subscribed public channel.
        /// </summary>
        public const string DEFAULT_CHANNEL_KEY = "com.ralverex.GSCASINO.channel.default";

        /// <summary>
        /// Indexed by [(int)country, channelNum]. It is sized from the number of ChatCountry
        /// values.
        /// </summary>
        private string[,] _channelTable;
        /// <summary>
        /// Indexed by [country index, channelNum, statusChannelNum]. Each entry is the public
        /// channel name with ":statusNo" appended.
        /// </summary>
        private string[,,] _statusChannelTable;
        
        private static ChatChannelManager _instance;
        protected ChatChannelManager()
        {
            Array countries = Enum.GetValues(typeof(ChatCountry));
            this._channelTable = new string[countries.Length, CHANNEL_COUNT];
            this._statusChannelTable = new string[countries.Length, CHANNEL_COUNT, STATUS_CHANNEL_COUNT];

            // Fills the public channel table first, because the status names below are built from
            // these entries.
            foreach (ChatCountry country in countries)
            {
                for (int i = 0; i < CHANNEL_COUNT; i++)
                {
                    // For example, Global with i = 1 gives "Global:1".
                    string channelName = string.Format("{0}:{1}", country, i);
                    this._channelTable[(int)country, i] = channelName;
                }
            }

            for (int c = 0; c < countries.Length; c++)
            {
                for (int chNo = 0; chNo < CHANNEL_COUNT; chNo++)
                {
                    for (int statusChNo = 0; statusChNo < STATUS_CHANNEL_COUNT; statusChNo++)
                    {
                        // For example, the public channel "Global:1" with statusChNo 4 gives
                        // "Global:1:4", which has two colons.
                        this._statusChannelTable[c, chNo, statusChNo] = string.Format("{0}:{1}", this._channelTable[c, chNo],
                                                                                                 statusChNo);
                    }
                }
            }
        }

        public static ChatChannelManager Instance
        {
            get
            {
                // The single instance is created on first access, and the constructor builds the
                // tables only then.
                if (_instance == null)
                {
                    _instance = new ChatChannelManager();
                }

                return _instance;
            }
        }



        /// <summary>
        /// country에 따른 channelName을 반환합니다.
        /// </summary>
        /// <param name="country"></param>
        /// <param name="channelNum"></param>
        public string this[ChatCountry country, int channelNum]
        {
            get
            {
                // Out-of-range numbers are clamped instead of throwing: 5 becomes 1, and -3
                // becomes 0.
                int idx = Mathf.Clamp(channelNum, 0, CHANNEL_COUNT - 1);
                return this._channelTable[(int)country, idx];
            }
        }

        public string this[ChatCountry country, int channelNum, int statusChannelNum]
        {
            get
            {
                // Both numbers are clamped independently. For example, (Global, 9, 7) reads entry
                // [Global, 1, 5], which is "Global:1:5".
                int idx0 = Mathf.Clamp(channelNum, 0, CHANNEL_COUNT - 1);
                int idx1 = Mathf.Clamp(statusChannelNum, 0, STATUS_CHANNEL_COUNT - 1);
                return this._statusChannelTable[(int)country, idx0, idx1];
            }
        }
        

        /// <summary>
        /// channel 이름들을 반환합니다.
        /// 0번 index에는 publish용 channelName 이며, 그 외에는 status channel 입니다.
        /// </summary>
        /// <param name="country"></param>
        /// <param name="channelNum"></param>
        public string[] GetSubscribeChannels(ChatCountry country, int channelNum)
        {
            // Returns seven names. Index 0 is the public channel, and indexes 1 to 6 are its
            // status channels 0 to 5. ChatManager passes this whole array to Unsubscribe when it
            // leaves a channel.
            string[] chNames = new string[STATUS_CHANNEL_COUNT + 1];
            chNames[0] = this[country, channelNum];
            for (int i = 0; i < STATUS_CHANNEL_COUNT; i++)
            {
                chNames[i + 1] = this[country, channelNum, i];
            }

            return chNames;
        }

        public string[] GetSubscribeStatusChannels(ChatCountry country, int channelNum)
        {
            // Same as GetSubscribeChannels without the public channel: index i holds status
            // channel i.
            string[] chNames = new string[STATUS_CHANNEL_COUNT];
            for (int i = 0; i < STATUS_CHANNEL_COUNT; i++)
            {
                chNames[i] = this[country, channelNum, i];
            }

            return chNames;
        }


        public static ChatCountry[] GetAllCountry()
        {
            // Casts the Enum.GetValues result to a typed array so callers can iterate ChatCountry
            // values directly.
            return (ChatCountry[])Enum.GetValues(typeof(ChatCountry));
        }


        public static ChatCountry ToCountry(string str)
        {
            ChatCountry[] countries = GetAllCountry();
            foreach (ChatCountry country in countries)
            {
                // A country matches if either its GetString() result or its enum name equals the
                // input exactly, so "China" matches China by name.
                if (country.GetString().Equals(str) || country.ToString().Equals(str))
                {
                    return country;
                }
            }

            // Any string that matches no country, such as the notice channel name, falls back to
            // Global.
            return ChatCountry.Global;
        }


        /// <summary>
        /// channelName이 Public Channel 형태라면 true, 아니면 false를 반환합니다.
        /// </summary>
        /// <param name="channelName"></param>
        public static bool IsChannel(string channelName)
        {
            // Generated public channel names such as "China:0" have one colon, so they satisfy
            // this test.
            return channelName.GetColonCount() == 1;
        }

        public static bool IsStatusChannel(string channelName)
        {
            // Generated status channel names such as "China:0:3" have two colons, so they satisfy
            // this test.
            return channelName.GetColonCount() == 2;
        }


        public static bool IsNoticeChannel(string channelName)
        {
            return channelName == NOTICE_CHANNEL;
        }

        /// <summary>
        /// channelName에 따른 country, channelNum을 가져옵니다.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="outCountry"></param>
        /// <param name="outChannelNum"></param>
        public static void GetChannelInfo(string channelName, out ChatCountry outCountry, out int outChannelNum)
        {
            // For example, "China:1:3" splits into ["China", "1", "3"], which gives China and 1.
            // The status part is ignored. A null channelName throws here.
            string[] splits = channelName.Split(':');
            outCountry = ToCountry(splits[0]);
            if (splits.Length >= 2)
            {
                // If the second part is not an integer, TryParse sets outChannelNum to 0.
                int.TryParse(splits[1], out outChannelNum);
            }
            else
            {
                // A name without a colon, such as the notice channel, yields channel 0 with the
                // country from ToCountry.
                outChannelNum = 0;
            }
        }

        /// <summary>
        /// 저장되있는 디폴트 채널을 가져옵니다.
        /// PlayerPrefs에서 읽습니다.
        /// </summary>
        public string GetDefaultChannel()
        {
            // Global is used when the country code is empty or is not one of the listed codes.
            ChatCountry country = ChatCountry.Global;
            string countryCode = HSPUtil.GetCountryCode();
            if (!string.IsNullOrEmpty(countryCode))
            {
                // Upper-casing makes the code comparison case-insensitive, so "hk" also selects
                // China.
                switch (countryCode.ToUpper())
                {
                    case "HK":
                    case "TW":
                    case "CN":
                        country = ChatCountry.China;
                        break;
                    case "ID":
                        country = ChatCountry.Indonesia;
                        break;
                    case "MY":
                        country = ChatCountry.Malaysia;
                        break;
                }
            }
            // A saved channel always wins. The country-based name, for example "Indonesia:0", is
            // returned only when nothing has been stored under the key yet.
            return PlayerPrefs.GetString(DEFAULT_CHANNEL_KEY, this[country, 0]);
        }


        /// <summary>
        /// 디폴트 채널을 기록 및 저장합니다.
        /// PlayerPrefs에 기록합니다.
        /// </summary>
        /// <param name="channelName"></param>
        public void SetDefaultChannel(string channelName)
        {
            // Null or empty names are ignored, so a previously saved default is kept.
            if(!string.IsNullOrEmpty(channelName))
            {
                PlayerPrefs.SetString(DEFAULT_CHANNEL_KEY, channelName);
                PlayerPrefs.Save();
            }
        }
    }
}
