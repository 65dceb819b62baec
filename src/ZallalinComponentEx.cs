/*
 * Extension that moves a ZallalinComponent to a new world x while keeping its y and z.
 */
using UnityEngine;

public static class ZallalinComponentEx{

    public static void SetPX(this ZallalinComponent t,float newX){
        t.GetComponent<Transform>().position = new Vector3(newX,t.GetComponent<Transform>().position.y,t.GetComponent<Transform>().position.z);
    }

}
