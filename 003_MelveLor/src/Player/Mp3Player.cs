using System;
using System.IO;
using System.Windows.Media;

namespace MelveLor.Player
{
    /// <summary>
    /// 声音播放 (程序目录下的 mp3 文件)
    /// </summary>
    public class Mp3Player
    {
        private readonly MediaPlayer player = new MediaPlayer();

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="fileName">程序目录下的文件名, 如 meituan.mp3</param>
        public void Play(string fileName)
        {
            player.Open(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), UriKind.Absolute));
            player.Play();
        }
    }
}
