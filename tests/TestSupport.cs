using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HJDeviceController.Classes;
using WebSocketSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HJDeviceController.Tests
{
    static class TestSupport
    {
        public static readonly string CfgFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HJDeviceController", "setting.cfg");

        /// <summary>Stored settings for the next start: the defaults, changed by <paramref name="change"/>.</summary>
        public static void StoredSettings(Action change)
        {
            if (File.Exists(CfgFile))
            {
                File.Delete(CfgFile);
            }
            CConfig.Load();
            change();
            CConfig.Save();
        }

        /// <summary>Sends one message as the web page does; the reply, or null when none comes or no server answers.</summary>
        public static string Send(string url, string json)
        {
            using (var ws = new WebSocket(url))
            {
                string reply = null;
                var got = new ManualResetEventSlim();
                ws.OnMessage += (s, e) => { reply = e.Data; got.Set(); };
                ws.Connect();
                if (ws.ReadyState != WebSocketState.Open)
                {
                    return null;
                }
                ws.Send(json);
                got.Wait(3000);
                return reply;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Pumps the form's messages until the condition holds or five seconds pass.</summary>
        public static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Starts fUtama as Program.Main does, on a thread of its own, runs the body, then leaves
        /// through tray "Exit...".
        /// </summary>
        public static void WithMainForm(Action<fUtama> body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var form = new fUtama();
                try
                {
                    form.Show();
                    Until(() => !form.Visible);
                    body(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    if (!form.IsDisposed)
                    {
                        Field<ToolStripMenuItem>(form, "tsmiExit").PerformClick();
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("GUI test failed", failure);
            }
        }
    }
}
