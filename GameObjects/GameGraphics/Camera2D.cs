/*
 * Holds one set of camera settings in static fields, so every caller reads and writes the same
 * values. Position and look-at point start with fixed defaults, and the view and projection
 * matrices keep their default struct value until something assigns them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameManager;

namespace GameObjects.GameGraphics
{
    public class Camera2D
    {
        private static Vector3 _cameraPosition = new Vector3(160.0f, -70.0f, 180.0f);
        private static Vector3 _cameraLookAt = new Vector3(0.0f, 50.0f, 0.0f);

        /// <summary>
        /// Only the property below assigns this; there is no per-instance copy, so a new Camera2D
        /// object shares it with every other.
        /// </summary>
        private static Matrix _cameraProjectionMatrix;
        public static Matrix CameraProjectionMatrix { get { return Camera2D._cameraProjectionMatrix; } set { Camera2D._cameraProjectionMatrix = value; } }
        private static Matrix _cameraViewMatrix;
        public static Matrix CameraViewMatrix { get { return Camera2D._cameraViewMatrix; } set { Camera2D._cameraViewMatrix = value; } }
        public static Vector3 CameraPosition { get { return _cameraPosition; } set { _cameraPosition = value; } }
        public static Vector3 CameraLookAt { get { return _cameraLookAt; } set { _cameraLookAt = value; } }
    }


}
