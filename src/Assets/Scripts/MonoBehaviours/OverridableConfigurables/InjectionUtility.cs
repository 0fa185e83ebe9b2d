/*
 * A base class whose protected lookups mostly return null when nothing matches; InjectFromParent
 * throws instead, and InjectFromController needs an object named FPSController in the scene.
 */
using UnityEngine;

namespace drameRix
{
    // Finds the parts a behaviour works with: on its own object, in the scene, up its parents or on the player's controller.
    public class InjectionUtility : MonoBehaviour
    {
        protected BooleanHookInterface InjectBooleanHook()
        {
            // GetComponent with an interface type finds a component on this same object that
            // implements it, or null.
            return gameObject.GetComponent<BooleanHookInterface>();
        }

        protected ScrollHookInterface InjectScrollHook()
        {
            return gameObject.GetComponent<ScrollHookInterface>();
        }

        protected ITransformProvider InjectTransformProvider()
        {
            return gameObject.GetComponent<ITransformProvider>();
        }

        protected TransformChaseManager InjectChaseManager()
        {
            // Searches the whole scene and returns one active instance, or null; when several
            // exist, which one comes back is not defined.
            return FindObjectOfType<TransformChaseManager>();
        }

        protected LookAtManager InjectLookAtManager()
        {
            return FindObjectOfType<LookAtManager>();
        }

        protected MouseLockManager InjectMouseLockManager()
        {
            return FindObjectOfType<MouseLockManager>();
        }

        protected T InjectFromParent<T>() where T : Component
        {
            // The walk starts at this object's own transform, so a match on the object itself wins
            // over any on its parents.
            for (Transform current = transform; current != null; current = current.parent)
            {
                T found = current.GetComponent<T>();
                if (found != null) return found;
            }
            // Reached only when no object from here up to the root has the component.
            throw new System.InvalidOperationException(name + " must be a child of a " + typeof(T).Name);
        }

        protected T InjectFromController<T>() where T : Component
        {
            return GameObject.Find("FPSController").GetComponent<T>();
        }
    }
}
