/*
 * Holds one named set of 3D sound settings: placement scales, distances, Doppler and rolloff
 * factors, a rotation speed and an initial position split into whole and decimal parts. Every
 * setting is a plain get/set property over a private field with a default, so callers change
 * values freely and nothing is checked. Marked serializable, so whole instances can be saved and
 * restored, and Clone gives an independent copy for editing.
 */
using System;

namespace Sollemex.DXSound
{
    [Serializable]
    public class SiEffect3D
    {
        /// <summary>
        /// The constructor always replaces this initial value with "Default", so a new instance
        /// never reports "SiEffect3D".
        /// </summary>
        private string name = "SiEffect3D";
        private bool applyContinous = true;
        private float rotationSpeed = 10;
        private int qualityAlgorithm = 0;
        private float doppler = 0;
        private float rolloff = 0;
        /// <summary>
        /// Minimum and maximum distance both start at 1, and no setter checks that the minimum
        /// stays at or below the maximum.
        /// </summary>
        private float minimumDistance = 1;
        private float maximumDistance = 1;
        private int horizontalScaleX = 100;
        private int ceilingScaleY = 0;
        private int verticalScaleZ = 100;
        private int initialPosition = 0;
        private int initialPositionDecimal = 0;


        #region Public Properties
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool ApplyContinous
        {
            get { return applyContinous; }
            set { applyContinous = value; }
        }

        public float RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }

        public int QualityAlgorithm
        {
            get { return qualityAlgorithm; }
            set { qualityAlgorithm = value; }
        }

        public float Doppler
        {
            get { return doppler; }
            set { doppler = value; }
        }

        public float Rolloff
        {
            get { return rolloff; }
            set { rolloff = value; }
        }

        public float MinimumDistance
        {
            get { return minimumDistance; }
            set { minimumDistance = value; }
        }

        public float MaximumDistance
        {
            get { return maximumDistance; }
            set { maximumDistance = value; }
        }

        public int HorizontalScaleX
        {
            get { return horizontalScaleX; }
            set { horizontalScaleX = value; }
        }

        public int CeilingScaleY
        {
            get { return ceilingScaleY; }
            set { ceilingScaleY = value; }
        }

        public int VerticalScaleZ
        {
            get { return verticalScaleZ; }
            set { verticalScaleZ = value; }
        }

        public int InitialPosition
        {
            get { return initialPosition; }
            set { initialPosition = value; }
        }

        public int InitialPositionDecimal
        {
            get { return initialPositionDecimal; }
            set { initialPositionDecimal = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Runs after the field initializers, so Name ends as "Default" while all other fields keep
        /// their initial values.
        /// </summary>
        public SiEffect3D()
        {
            name = "Default";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// MemberwiseClone copies every field, and all of them are value types or an immutable
        /// string, so the copy shares no mutable state with the source.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Returns Name, so anywhere that shows the object through ToString shows its Name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
        #endregion
    }
}
