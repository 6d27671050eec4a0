using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utilities
{
    /// <summary>
    /// Runs actions after a delay in game time or in real time. Lives on its own object, made on
    /// first use and made again after a scene swap has destroyed it.
    /// </summary>
    public class Utilites : MonoBehaviour
    {
        static Utilites instance;

        public static Utilites utilites
        {
            get
            {
                // A destroyed object compares equal to null, so a scene swap gets a new one.
                if (instance == null)
                {
                    instance = new GameObject("Utilites").AddComponent<Utilites>();
                }
                return instance;
            }
        }

        /// <summary>
        /// canUse is false while the cool-down of coolDownTime seconds runs.
        /// </summary>
        [Serializable]
        public class CoolDownData
        {
            public bool canUse = true;
            public float coolDownTime;
        }

        class Timer
        {
            public float dueAt;
            public bool realTime;
            public Action action;
        }

        List<Timer> timers = new List<Timer>();

        public void StartCooldown(float seconds, Action action)
        {
            timers.Add(new Timer { dueAt = Time.time + seconds, realTime = false, action = action });
        }

        // Real time keeps running while timeScale is 0.
        public void StartCooldownRT(float seconds, Action action)
        {
            timers.Add(new Timer { dueAt = Time.realtimeSinceStartup + seconds, realTime = true, action = action });
        }

        public void StartCooldown(CoolDownData coolDownData)
        {
            coolDownData.canUse = false;
            StartCooldown(coolDownData.coolDownTime, () => { coolDownData.canUse = true; });
        }

        void Update()
        {
            // Due timers are taken out before they run, so their actions can start new ones.
            List<Timer> due = timers.FindAll(t => (t.realTime ? Time.realtimeSinceStartup : Time.time) >= t.dueAt);
            timers.RemoveAll(t => due.Contains(t));
            foreach (Timer timer in due)
            {
                timer.action();
            }
        }
    }
}
