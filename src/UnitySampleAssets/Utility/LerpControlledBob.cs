/*
 * Produces a bob offset: DoBobCycle, run as a coroutine, ramps the offset from 0 to BobAmount over
 * BobDuration seconds and back again. The caller reads the current value through Offset.
 */
using System;
using System.Collections;
using UnityEngine;


namespace UnitySampleAssets.Utility
{
    [Serializable]
    public class LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;

        private float offset;


        public float Offset()
        {
            return offset;
        }


        public IEnumerator DoBobCycle()
        {
            // make the camera move down slightly
            float t = 0f;
            while (t < BobDuration)
            {
                offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }

            // make it move back to neutral
            t = 0f;
            while (t < BobDuration)
            {
                offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Snaps exactly to 0, because the last lerp step stops with t just under BobDuration.
            offset = 0f;
        }
    }
}
