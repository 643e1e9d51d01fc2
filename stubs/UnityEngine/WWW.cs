// Stand-in for UnityEngine.WWW: fetches its URL in the background; done at the earliest on the next frame.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task m_Task;
        readonly int m_Frame;
        string m_Text = "";
        string m_Error;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            m_Frame = Time.frameCount;
            m_Task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = await s_Client.GetAsync(url);
                    if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    else m_Text = await response.Content.ReadAsStringAsync();
                }
                catch (Exception e)
                {
                    m_Error = e.Message;
                }
            });
        }

        public bool isDone { get { return m_Task.IsCompleted && Time.frameCount > m_Frame; } }

        /// <summary>Null while running or on success; on failure the text is "".</summary>
        public string error { get { return isDone ? m_Error : null; } }

        public string text { get { return isDone && m_Error == null ? m_Text : ""; } }

        /// <summary>A coroutine yielding this resumes on the first frame after the fetch ends.</summary>
        internal bool WaitDone()
        {
            if (Time.frameCount <= m_Frame) return false;
            m_Task.Wait(TimeSpan.FromSeconds(10));
            return isDone;
        }
    }
}
