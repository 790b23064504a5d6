/*
 * Checks BaseUtility's static helpers: time strings built from a value and four flags, transitions
 * that reach only a parent and its children, a camera's world size and edges, and colour swaps
 * that change single channels. The transition and camera tests build their objects inside
 * Engine.Load and step the world with Frames. GamepadManagerTests also uses Frames through a
 * static import. The time and colour cases need no world at all.
 */
using System;
using UnityEngine;
using Base;
using Xunit;

// The engine stand-in holds one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class BaseUtilityTests
    {
        /// <summary>
        /// 90061.5 s is 86400 + 3600 + 60 + 1 + 0.5, which gives one of each field, "01:01:01:01".
        /// A true flag forces that field and all smaller ones to show even at zero. 1.9996 gives
        /// "01.999" rather than "02.000", so the milliseconds are cut off, not rounded.
        /// </summary>
        [Theory]
        [InlineData(5f, false, false, false, false, "05")]
        [InlineData(65f, false, false, false, false, "01:05")]
        [InlineData(3600f, false, false, false, false, "01:00:00")]
        [InlineData(90061.5f, false, false, false, false, "01:01:01:01")]
        [InlineData(5f, true, false, false, false, "00:00:00:05")]
        [InlineData(5f, false, true, false, false, "00:00:05")]
        [InlineData(5f, false, false, true, false, "00:05")]
        [InlineData(-65f, false, false, false, false, "-01:05")]
        [InlineData(1.9996f, false, false, false, true, "01.999")]
        public void SecondsToTimeStringShowsFieldsByValueAndFlags(float time, bool days, bool hours, bool minutes,
            bool milliSeconds, string expected)
        {
            Assert.Equal(expected, BaseUtility.SecondsToTimeString(time, days, hours, minutes, milliSeconds));
        }

        [Fact]
        public void TransitionsReachOnlyTheParentsObjectsAndReturnTheLongest()
        {
            // The locals are filled inside the callback, because Engine.Load builds the scene from
            // it, and are read once it returns.
            GameObject parent = null, child = null, outsider = null;
            Engine.Load(() => {
                parent = new GameObject("parent");
                child = new GameObject("child");
                child.transform.parent = parent.transform;
                outsider = new GameObject("outsider");
            });

            // The return value is the longest transition that was started, here one
            // BaseTransition.Duration. The child starts at scale 0, and the object outside the
            // parent gets no BaseTransition.
            Assert.Equal(BaseTransition.Duration, BaseUtility.ShowAllWithTransition(parent));
            Assert.Equal(0, child.transform.localScale.x);
            Assert.Null(outsider.GetComponent<BaseTransition>());
            // Five frames take the child halfway up, to scale 0.5.
            Frames(5);
            Assert.Equal(0.5f, child.transform.localScale.x, 3);

            // This object joins the parent after the first call, yet it is still reached, so the
            // children are looked up when RemoveAllWithTransition is called.
            GameObject late = new GameObject("late");
            late.transform.parent = parent.transform;
            Assert.Equal(BaseTransition.Duration, BaseUtility.RemoveAllWithTransition(parent, true), 3);
            Frames(10);
            // With true, the parent goes as well. The destroyed objects compare equal to null
            // through the engine's == rule.
            Assert.True(parent == null && child == null && late == null);
            Assert.False(outsider == null);
        }

        [Fact]
        public void CameraSizeAndEdgesComeFromTheGivenOrthographicCamera()
        {
            Camera cam = null, perspective = null;
            Engine.Load(() => {
                cam = new GameObject("camera").AddComponent<Camera>();
                perspective = new GameObject("perspective").AddComponent<Camera>();
            });
            // With orthographicSize 5 the height is 10, and with aspect 2 the width is 20. Centred
            // on (10, 5), that gives left 0, right 20, bottom 0 and top 10.
            cam.orthographic = true;
            cam.orthographicSize = 5;
            cam.aspect = 2;
            cam.transform.position = new Vector3(10, 5, 0);

            Assert.Equal(new Vector2(20, 10), BaseUtility.GetCameraWorldSize(cam));
            // A camera that is not orthographic gives a zero size and half-size.
            Assert.Equal(Vector2.zero, BaseUtility.GetCameraWorldSize(perspective));
            Assert.Equal(Vector2.zero, BaseUtility.GetCameraWorldHalfSize(perspective));
            Assert.Equal(new[] { 0f, 20f, 0f, 10f }, new[] { BaseUtility.GetCameraWorldLeft(cam),
                BaseUtility.GetCameraWorldRight(cam), BaseUtility.GetCameraWorldBottom(cam), BaseUtility.GetCameraWorldTop(cam) });
        }

        [Fact]
        public void ColorSwapsReplaceOnlyTheirChannels()
        {
            Color color = new Color(0.1f, 0.2f, 0.3f, 0.4f);
            // ColorSwapRGB keeps the alpha, here 0.4.
            Assert.Equal(new Color(1, 1, 1, 0.4f), BaseUtility.ColorSwapRGB(color, 1, 1, 1));
            Assert.Equal(new Color(1, 0.2f, 0.3f, 0.4f), BaseUtility.ColorSwapR(color, 1));
            Assert.Equal(new Color(0.1f, 1, 0.3f, 0.4f), BaseUtility.ColorSwapG(color, 1));
            Assert.Equal(new Color(0.1f, 0.2f, 1, 0.4f), BaseUtility.ColorSwapB(color, 1));
            Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 1), BaseUtility.ColorSwapA(color, 1));
        }

        /// <summary>
        /// Steps the engine count times, with the given keys or (device, control) pairs held in
        /// every one of those frames. With none given, nothing is held, which ends any earlier
        /// hold.
        /// </summary>
        internal static void Frames(int count, params object[] held)
        {
            for (int i = 0; i < count; i++) {
                InControl.InputManager.SetHeld(held);
                Engine.Frame();
            }
        }
    }
}
