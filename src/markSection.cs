using UnityEngine;
using System;

/// <summary>
/// Holds one segment point of a skidmark strip; intensity and lastIndex keep their default of 0.
/// </summary>
[System.Serializable]
    public class markSection
    {
        /// <summary>
        /// A simple structure class to save data for drawing segment points for the skidmarks.
        /// </summary>
        #region Variables
        public Vector3 pos;
        public Vector3 normal;
        public Vector4 tangent;
        public Vector3 posl;
        public Vector3 posr;
        public float intensity;
        public int lastIndex;
        #endregion

        public markSection()
        {
            pos = Vector3.zero;
            normal = Vector3.zero;
            tangent = Vector4.zero;
            posl = Vector3.zero;
            posr = Vector3.zero;
        }
    }
