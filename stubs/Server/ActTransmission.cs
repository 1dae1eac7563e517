// Stand-in for the game's link to its web server: query pairs (GetData), posted values (PostData)
// and the log sender (DataTransmission). There is no network here: a log is only recorded.
using System.Collections;
using System.Collections.Generic;
using System.Text;

public static class ActTransmission
{
    /// <summary>
    /// One query pair key=value of a page address.
    /// </summary>
    public class GetData
    {
        public string key;
        public string value;

        public GetData(string _key, string _value)
        {
            key = _key;
            value = _value;
        }

        public GetData(string _key, int _value)
        {
            key = _key;
            value = _value.ToString();
        }
    }

    /// <summary>
    /// One posted value key=value of a log.
    /// </summary>
    public class PostData
    {
        public string key;
        public int value;

        public PostData(string _key, int _value)
        {
            key = _key;
            value = _value;
        }
    }

    public static class DataTransmission
    {
        /// <summary>
        /// The logs "sent", in order, each as its pairs "key=value&amp;key=value"
        /// (e.g. "clearstage=25").
        /// </summary>
        public static readonly List<string> Sent = new List<string>();

        /// <summary>
        /// Coroutine that sends a log of the pairs. No network: the log is recorded in Sent when
        /// the coroutine starts, and it finishes at once. The flag (false at the one call) says
        /// nothing the log needs, so it changes nothing here.
        /// </summary>
        public static IEnumerator LogToServer(bool flag, params PostData[] datas)
        {
            StringBuilder log = new StringBuilder();
            for (int i = 0; i < datas.Length; ++i)
            {
                if (i > 0) log.Append('&');
                log.Append(datas[i].key).Append('=').Append(datas[i].value);
            }
            Sent.Add(log.ToString());
            yield break;
        }
    }
}
