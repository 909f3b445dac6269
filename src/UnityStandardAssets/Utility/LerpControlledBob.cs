/*
 * Produces a vertical offset that eases from zero up to BobAmount over BobDuration seconds and
 * then back down over another BobDuration. A caller starts DoBobCycle as a coroutine and reads
 * Offset() while it runs, getting zero once it ends.
 */
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    [System.Serializable]
    public class LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;

        private float m_Offset = 0f;


        // provides the offset that can be used
        public float Offset()
        {
            return m_Offset;
        }


        public IEnumerator DoBobCycle()
        {
            // make the camera move down slightly
            float t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }

            // make it move back to neutral
            t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Set to exactly zero because the last lerp ran with t/BobDuration below 1, so it left
            // a small nonzero offset.
            m_Offset = 0f;
        }
    }
}
