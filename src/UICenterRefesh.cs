using UnityEngine;
using System.Collections;

public class UICenterRefesh : MonoBehaviour {

    // Use this for initialization
	IEnumerator Start () {
	    // Fetched before the wait; without a UICenterOnChild on this object, the enable below throws.
	    UICenterOnChild centerOnChild = gameObject.GetComponent<UICenterOnChild>();
        yield return new WaitForSeconds(1);

	    centerOnChild.enabled = true;
        // Removes only this script, so the delayed enable happens once.
        Destroy(this);
	}
}
