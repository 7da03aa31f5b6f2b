using UnityEngine;

namespace Ralnetia
{
    // Base class for indicators
    public abstract class ArrowIndicator: Object
    {
        /// <summary>
        /// This derives from UnityEngine.Object, not MonoBehaviour, so subclasses cannot be added
        /// as components and receive no Update calls.
        /// </summary>
        public Indicator indicator;

        // The id of the indicator.
        public int indicatorID;

        // The target the arrow is indicating.
        public Transform target;

        // Arrow object itself.
        public GameObject arrow;

        // Use Separate VR Scaling
        public Vector3 VR_scale;

        // on Screen State of the target
        protected bool _onScreen;

        // Onscreen state of next value
        protected bool _onScreenNextValue;

        // A color with alpha 0, to use in fading effect
        protected Color transColor;

        // Is the effect fading the arrow to on or off?
        protected bool fadingToOn;
        protected bool fadingToOff;

        // Is the arrow fading to on current screen state, or the opposite?
        protected bool fadingUp;

        // Linear Interpolation effect properties
        protected float timeStartLerp;
        protected float elapsedTime;
        protected float lerpAmount;

        /// <summary>
        /// Each subclass decides how a change of on-screen state is applied, using _onScreen and
        /// _onScreenNextValue for current and pending state.
        /// </summary>
        public abstract bool onScreen {
            set;
            get;
        }

        /// <summary>
        /// Subclasses apply the fade here; the lerp fields above hold its progress.
        /// </summary>
        public abstract void UpdateEffects();
    }
}
