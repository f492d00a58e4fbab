using System.Collections.Generic;
using SynoRel.concurrent;
using UnityEngine;

namespace AGUnityEngine.scheduler
{
    /// <summary>
    /// Runs each procedure once, when its seconds of game time have passed. All schedulers are
    /// ticked from Unity's Update by one object kept across scenes.
    /// </summary>
    public class Scheduler : SynoRel.scheduler.Scheduler
    {
        private static readonly List<(Scheduler owner, float due, Procedure procedure)> pending =
            new List<(Scheduler owner, float due, Procedure procedure)>();
        private static GameObject ticker;

        public Scheduler()
        {
            if (ticker == null)
            {
                ticker = new GameObject("SchedulerTicker");
                UnityEngine.Object.DontDestroyOnLoad(ticker);
                ticker.AddComponent<Ticker>();
            }
        }

        public void addFixTimeSchedule(float seconds, Procedure procedure)
        {
            pending.Add((this, Time.time + seconds, procedure));
        }

        public void addFixTimeImmediate(float seconds, Procedure procedure)
        {
            addFixTimeSchedule(seconds, procedure);
        }

        public void clearAll()
        {
            pending.RemoveAll(entry => entry.owner == this);
        }

        private class Ticker : MonoBehaviour
        {
            /// <summary>
            /// Takes each due procedure out before running it, so that it may add or clear.
            /// </summary>
            void Update()
            {
                int index;
                while ((index = pending.FindIndex(entry => entry.due <= Time.time)) >= 0)
                {
                    Procedure procedure = pending[index].procedure;
                    pending.RemoveAt(index);
                    procedure();
                }
            }
        }
    }
}
