/*
 * Static helpers that act on scene objects. Nearly every helper comes in two forms: one takes a
 * name and finds the object with GameObject.Find on each call, and the other takes a GameObject
 * and skips the lookup. Find returns null when no active object has that name, and the following
 * member access then throws. Movement, scale and rotation go through iTween tweens that run over
 * the given time, while sprite, collider, parent and position changes take effect at once. Drag1
 * calls _change_layer to set sorting orders while an object is dragged.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace torvatro
{
    /// <summary>
    /// Inherits MonoBehaviour but holds only static members; Destroy works here because
    /// Object.Destroy is static.
    /// </summary>
    public class Config : MonoBehaviour
    {

        public static void _Animation_Enable(string ob, bool flag)
        {

            // Turning the Animator off freezes the object at its current animation pose.
            GameObject.Find(ob).GetComponent<Animator>().enabled = flag;

        }

        public static void _Animation_Enable(GameObject ob, bool flag)
        {

            ob.GetComponent<Animator>().enabled = flag;

        }

        /// <summary>
        /// Plays the named Animator state; it does not change whether the Animator is enabled.
        /// </summary>
        public static void _Animation_Enable(string ob, string clip)
        {

            GameObject.Find(ob).GetComponent<Animator>().Play(clip);

        }

        public static void _Animation_Enable(GameObject ob, string clip)
        {

            ob.GetComponent<Animator>().Play(clip);

        }

        public static void _Box_Collider_Enable(string ob, bool flag)
        {

            GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;

        }

        public static void _Box_Collider_Enable(GameObject ob, bool flag)
        {
            ob.GetComponent<BoxCollider>().enabled = flag;

        }

        public static void _Button_Enable(string ob, bool flag)
        {

            GameObject.Find(ob).GetComponent<Button>().enabled = flag;

        }

        public static void _Apacity_Color(string ob, float value)
        {

            // Replaces the whole tint with white at the given alpha, so 0 is fully transparent, 1
            // fully opaque, and any earlier color tint is lost.
            GameObject.Find(ob).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, value);

        }

        /// <summary>
        /// Moves once along the named iTweenPath at constant speed over the given time, without
        /// looping.
        /// </summary>
        public static void _Move_Path(string ob, string path, float time)
        {

            iTween.MoveTo(GameObject.Find(ob), iTween.Hash(

                         "path", iTweenPath.GetPath(path),
                         "easeType", iTween.EaseType.linear,
                         "time", time
             ));
        }

        /// <summary>
        /// With islocal set, x and y are in the parent's space and z is not tweened.
        /// </summary>
        public static void _Move(string ob, float x, float y, float time)
        {

            iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y,
                        "easeType", iTween.EaseType.linear, "time", time, "islocal", true));

        }

        public static void _Move(string ob, string pos, float time)
        {

            // The target is the other object's world position at the moment of the call; later
            // moves of that object are not followed.
            iTween.MoveTo(GameObject.Find(ob), iTween.Hash("position",
                GameObject.Find(pos).transform.position, "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Move(GameObject ob, GameObject pos, float time)
        {

            iTween.MoveTo(ob, iTween.Hash("position", pos.transform.position,
                "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Move(GameObject ob, string pos, float time)
        {

            iTween.MoveTo(ob, iTween.Hash("position", GameObject.Find(pos).transform.position,
                "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Move(GameObject ob, Vector2 pos, float time)
        {

            // Takes a fixed position value rather than another object's position.
            iTween.MoveTo(ob, iTween.Hash("position", pos, "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Move(string ob, float x, float y, float time, string str)
        {

            // "bounce" tweens once with bounce easing; "loop" or "pingpong" tweens linearly and
            // passes the same string as the loop type; any other string does nothing.
            if (str == "bounce")
            {
                iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y,
                        "time", time, "easeType", iTween.EaseType.easeInOutBounce, "islocal", true));
            }

            else if (str == "loop" || str == "pingpong")
            {

                iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y,
                        "easeType", iTween.EaseType.linear, "time", time, "islocal", true, "looptype", str));
            }
        }

        public static void _Move(string ob, float y, float time)
        {

            iTween.MoveTo(GameObject.Find(ob), iTween.Hash("y", y,
                       "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
        }

        public static void _Move(string ob, float y, float time, string bounce)
        {

            // Always uses bounce easing and moves only local y.
            iTween.MoveTo(GameObject.Find(ob), iTween.Hash("y", y,
                     "easeType", iTween.EaseType.easeInOutBounce, "time", time, "islocal", true));

        }
        public static void _Move_X(string ob, float x, float time)
        {

            // Moves only local x, leaving y and z as they are.
            iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x,
                        "easeType", iTween.EaseType.linear, "time", time, "islocal", true));

        }

        public static void _Move(GameObject ob, float x, float y, float time)
        {

            iTween.MoveTo(ob, iTween.Hash("x", x, "y", y,
                             "easeType", iTween.EaseType.linear, "time", time, "islocal", true));

        }








        public static void _Scale_As_Y(string ob, float y, float time)
        {

            // Tweens only the y scale, so x and z keep their values.
            iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType",
             iTween.EaseType.linear, "time", time));
        }

        public static void _Scale(string ob, float x, float y, float time)
        {

            iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType",
                   iTween.EaseType.linear, "time", time));

        }

        public static void _Scale(GameObject ob, float x, float y, float time)
        {

            iTween.ScaleTo(ob, iTween.Hash("x", x, "y", y, "easeType",
                   iTween.EaseType.linear, "time", time));

        }

        public static void _Scale(string ob, string pos, float time)
        {

            // Copies the other object's localScale as the target, so both end at the same scale
            // relative to their own parents.
            iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("scale",
               GameObject.Find(pos).transform.localScale, "easeType", iTween.EaseType.linear, "time", time));

        }
        public static void _Scale(GameObject ob, string pos, float time)
        {

            iTween.ScaleTo(ob, iTween.Hash("scale", GameObject.Find(pos).transform.localScale,
           "easeType", iTween.EaseType.linear, "time", time));

        }
        public static void _Scale(GameObject ob, GameObject pos, float time)
        {

            iTween.ScaleTo(ob, iTween.Hash("scale", pos.transform.localScale,
           "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Scale_As_Loop(string ob, float x, float y, float time)
        {
            // With loop, each cycle restarts from the starting scale instead of easing back.
            iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType",
                   iTween.EaseType.linear, "time", time, "looptype","loop"));
          
        }

        public static void _Parent_Change(string ob, string parent)
        {

            // Assigning transform.parent keeps the world position, so the object does not move on
            // screen; later local moves are measured from the new parent.
            GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;

        }


        public static void _Parent_Change(GameObject ob, GameObject parent)
        {

            ob.transform.parent = parent.transform;

        }

        public static void _Parent_Change(string ob, GameObject parent)
        {

            GameObject.Find(ob).transform.parent = parent.transform;

        }
        public static void _Parent_Change(GameObject ob, string parent)
        {

            ob.transform.parent = GameObject.Find(parent).transform;

        }

        public static void _Rotation_Z_Angle(string ob, float rotate_z, float time)

        {
            // Unlike Rotate_To, this tween is not local, so z is a world angle.
            iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z,
                            "easeType", iTween.EaseType.linear, "time", time));

        }
        /// <summary>
        /// This turns ob to the z angle of the object named by rotation.
        /// </summary>
        public static void _Rotation_Z_Angle(GameObject ob, string rotation, float time)
        {

            // Reads the other object's world z angle once, at the call.
            iTween.RotateTo(ob, iTween.Hash("z", GameObject.Find(rotation).transform.eulerAngles.z,
                "easeType", iTween.EaseType.linear, "time", time));

        }

        public static void _Sprite_Renderer_Enable(string ob, bool flag)

        {

            // Hiding the renderer leaves colliders and scripts active.
            GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;

        }

        public static void _Sprite_Renderer_Enable(GameObject ob, bool flag)

        {

            ob.GetComponent<SpriteRenderer>().enabled = flag;

        }
        public static void _Particle_Mode(string ob, int i)
        {

            // 1 plays and 0 stops; any other value leaves the particles unchanged.
            if (i == 1)
            {

                GameObject.Find(ob).GetComponent<ParticleSystem>().Play();

            }

            if (i == 0)
            {

                GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();

            }

        }

        public static void play_sound(string ob, int i)
        {

            // Only 1 plays; every other value stops, e.g. both 0 and 2 stop the sound.
            if (i == 1)
            {

                GameObject.Find(ob).GetComponent<AudioSource>().Play();

            }

            else
            {

                GameObject.Find(ob).GetComponent<AudioSource>().Stop();

            }

        }


        public static void Add_Drag(string ob)//Add a Drag script in Target Object
        {
            // Adds the Drag component, not Drag1.
            GameObject.Find(ob).AddComponent<Drag>();
        }

        public static void Add_Drag(GameObject ob)
        {
            ob.AddComponent<Drag>();
        }

        public static void _Destroy_Drag(string ob)//Destroy Drag script
        {
            // Destroy takes effect at the end of the frame, so the Drag component still exists for
            // the rest of this frame.
            Destroy(GameObject.Find(ob).GetComponent<Drag>());
        }


        public static void _Destroy_Drag(GameObject ob)
        {
            Destroy(ob.GetComponent<Drag>());
        }


        public static void _set_position(string ob, float x, float y)
        {
            // The Vector2 becomes a Vector3 with z = 0, e.g. (1.5, -2) sets localPosition to (1.5,
            // -2, 0), dropping any earlier z.
            GameObject.Find(ob).transform.localPosition = new Vector2(x, y) ;

        }

        public static void _set_position(GameObject ob, float x, float y)
        {

            ob.transform.localPosition = new Vector2(x, y);

        }

        public static void _Change_Sprite(string ob, Sprite sp)
        {

            GameObject.Find(ob).GetComponent<SpriteRenderer>().sprite = sp;

        }

        public static void _Change_Sprite(GameObject ob, Sprite sp)
        {

            ob.GetComponent<SpriteRenderer>().sprite = sp;

        }

        public static void Rotate_To(string ob, float rotate_z, float time)
        {
            // The angle is local to the parent, so a rotated parent adds its own turn on screen.
            iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z,
                 "easeType", iTween.EaseType.linear, "time", time, "islocal", true));

        }



        public static void Rotate_To(GameObject ob, float rotate_z, float time)
        {

            iTween.RotateTo(ob, iTween.Hash("z", rotate_z,
                 "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
        }



        public static void Rotate_To(string ob, string pos, float time)
        {
            // The target is the other object's world z angle, applied as a local angle on ob.
            iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z",
                GameObject.Find(pos).transform.eulerAngles.z, "easeType",
                iTween.EaseType.linear, "time", time, "islocal", true));

        }
        public static void Rotate_To(GameObject ob, string pos, float time)
        {
            iTween.RotateTo(ob, iTween.Hash("z", GameObject.Find(pos).transform.eulerAngles.z,
                "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
        }
        public static void Rotate_To(string ob, GameObject pos, float time)
        {
            iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", pos.transform.eulerAngles.z,
               "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
        }
        public static void z_rotate_local_pingpong(string ob, float rotate_z, float time)
        {
            // Swings between the current and the given local angle for as long as the object
            // lives.
            iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z,
              "easeType", iTween.EaseType.linear, "time", time, "islocal", true, "looptype", "pingpong"));
        }
        public static void _change_layer(string ob, int order)
        {

            // Higher sortingOrder draws on top within the same sorting layer; Drag1 uses 100 while
            // dragging and 6 after release.
            GameObject.Find(ob).GetComponent<SpriteRenderer>().sortingOrder = order;

        }

        public static void _change_layer(GameObject ob, int order)
        {
            ob.GetComponent<SpriteRenderer>().sortingOrder = order;
        }


        /// <summary>
        /// Uses speed instead of time, so the duration grows with distance: at speed 2, a move of 4
        /// units takes 2 seconds.
        /// </summary>
        public static void move_obj_speed(string ob, float x, float y, float speed)
        { iTween.MoveTo(GameObject.Find(ob), iTween.Hash

            ("x", x, "y", y, "easeType", iTween.EaseType.linear, "speed", speed, "islocal", true));

        }


        /// <summary>
        /// Plays sound "TaskSound (1)" and the "Hit_03" particles together.
        /// </summary>
        public static void Hit_()
        {

            play_sound("TaskSound (1)", 1);

            _Particle_Mode("Hit_03", 1);

        }




        public static void Hit_(int i)
        {

            play_sound("cc (1)", 1);

            // The index picks the particle object by name, e.g. i = 2 plays "Hit_03 (2)", while
            // the sound is always "cc (1)".
            _Particle_Mode("Hit_03 (" + i + ")", 1);

        }

        public static void clip_anime(string ob, string clip)
        {

            // Same effect as _Animation_Enable(string, string).
            GameObject.Find(ob).GetComponent<Animator>().Play(clip);

        }

        public static void Load_Scene(int sceneNo)
        {
            // Single mode unloads every open scene before LoadingScene is shown.
            SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
        }




    }
}
