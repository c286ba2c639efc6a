// Stand-in for the engine's MonoBehaviour (UnityEngine), not the engine: coroutines, Invoke and the
// log run through the stand-in's frame loop (Engine).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Call(this, methodName);
        }

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            StartCoroutine(routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(After(methodName, time));
        }

        IEnumerator After(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public static void print(object message)
        {
            Engine.Log(message.ToString());
        }
    }
}
