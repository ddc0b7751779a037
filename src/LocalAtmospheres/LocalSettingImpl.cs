/*
 * Coordinates every instance of one setting type. Each activated instance counts as a participant.
 * Once every participant has added its weight, Apply receives the unused share clamped to 0..1,
 * and the counters start over.
 */
using UnityEngine;

namespace LocalAtmospheres
{
    public abstract class LocalSettingImpl<T> : LocalSetting where T : LocalSettingImpl<T>
    {
        /// <summary>
        /// Static fields of a generic class exist once per T, so each concrete setting type keeps
        /// its own counts and leftover.
        /// </summary>
        private static int nbParticipants;
        private static int nbContributions;

        private static float leftOver = 1f;

        protected abstract void Apply(float leftOver);
        protected abstract void DoAdd(float t);
        protected abstract void BackToStart();

        public override void ResetLocalSetting()
        {
            nbParticipants = 0;
            nbContributions = 0;
            leftOver = 1f;
            BackToStart();
        }

        public override void Activate()
        {
            nbParticipants++;
        }

        public override void Add(float t)
        {
            nbContributions++;
            leftOver -= t;
            DoAdd(t);
            
            if (nbContributions == nbParticipants)
            {
                Apply(Mathf.Clamp01(leftOver));
                nbContributions = 0;
                leftOver = 1f;
            }
        }
    }
}
