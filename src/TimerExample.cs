/*
 * A single shared DispatcherTimer calls MainWindow.AppWindow.dispatcherTimer_Tick every tempo
 * milliseconds. AppWindow must be set before Start runs, because Start binds the handler through
 * it.
 */
using System;
using System.Windows.Threading;

namespace acadia_connector_v6
{
    public class TimerExample
    {
        public static int tempo = 1000;
        private static DispatcherTimer _timer = new DispatcherTimer(); // Novo interval de ações

        public static void Start()
        {
            // tempo is in milliseconds. configureTime applies a new value to the running timer.
            _timer.Interval = new TimeSpan(0, 0, 0, 0, tempo);
            // Removing the handler before adding it stops repeated Start calls from attaching it
            // twice, which would run each tick's work twice.
            _timer.Tick -= new EventHandler(MainWindow.AppWindow.dispatcherTimer_Tick);
            _timer.Tick += new EventHandler(MainWindow.AppWindow.dispatcherTimer_Tick);
            _timer.Start();
        }
        public static void Stop()
        {
            _timer.Stop();
        }

        public void configureTime(int tempoMs)
        {
            tempo = tempoMs;
            _timer.Stop();
            _timer.Interval = new TimeSpan(0, 0, 0, 0, tempo);
            _timer.Start();
        }
    }
}
