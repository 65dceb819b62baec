/*
 * Cycles this renderer's material through half-brightness red, green and yellow, 0.3s each,
 * looping forever with linear easing, and kills the sequence on destroy.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {

    Material mat;
    Sequence changeColorSequence;
	// Use this for initialization
	void Start ()
	{
        // Renderer.material returns a per-object copy, so only this door changes color.
        mat = GetComponent<Renderer>().material;

        changeColorSequence = DOTween.Sequence();
        // Scaling by 0.5 halves alpha as well; for example, red (1,0,0,1) becomes (0.5,0,0,0.5).
        changeColorSequence.Append(mat.DOColor(Color.red*0.5f, 0.3f))
            .Append(mat.DOColor(Color.green*0.5f, 0.3f))
            .Append(mat.DOColor(Color.yellow*0.5f, 0.3f))
            .SetLoops(-1)
            .SetEase(Ease.Linear);
	
	}

    void OnDestroy()
    {
        // Killing the sequence stops the infinite loop from tweening a material that belongs to a
        // destroyed object.
        if (changeColorSequence != null) changeColorSequence.Kill();
    }
}
