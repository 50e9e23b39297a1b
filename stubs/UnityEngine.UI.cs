// Stand-in for Unity's UI, events, event-system and social parts (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SocialPlatforms): plain data
// components and the calls the game scripts make; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
            // A copy whose listeners on the original's parts call the copy's parts instead.
            internal ButtonClickedEvent Remapped(Dictionary<Object, Object> map)
            {
                ButtonClickedEvent copy = new ButtonClickedEvent();
                foreach (UnityAction call in listeners)
                    copy.listeners.Add(call.Target is Object t && map.TryGetValue(t, out Object mapped)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, call.Method)
                        : call);
                return copy;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active;

        // Until a platform is activated: a local one, whose user is not signed in.
        public static ISocialPlatform Active
        {
            get { return active ?? (active = new LocalPlatform()); }
            set { active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

        sealed class LocalPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
            public void ShowAchievementsUI() { }
            public void ShowLeaderboardUI() { }
        }
    }
}
