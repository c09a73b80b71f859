/*
 * Spawns a blood effect at this object's position whenever a collider carrying a living UnitParent
 * enters its 2D trigger, and flips the effect left or right at random.
 */
using UnityEngine;

public class BloodCollision : MonoBehaviour
{
    private GameObject objBlood;
    private Vector2 pos;
    private Vector2 direction;
    private int ranDirection;

    private void InssBloodDisplay()
    {
        pos = transform.position + new Vector3(0, 0);
        // Integer Random.Range excludes its upper bound, so ranDirection is 0 or 1 with even odds.
        ranDirection = Random.Range(0, 2);
        if (ranDirection == 0)
        {
            direction = new Vector2(1, 1);
        }
        else
        {
            direction = new Vector2(-1, 1);
        }
        objBlood = Resources.Load<GameObject>("Effect/BloodDisplay");
        GameObject bloodDisplay = Instantiate(objBlood, new Vector3(pos.x, pos.y, 0), Quaternion.identity);
        // An x scale of -1 mirrors the effect horizontally.
        bloodDisplay.transform.localScale = direction;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Colliders without a unit, and units already dead, get no blood.
        UnitParent unitParent = other.GetComponent<UnitParent>();
        if (unitParent != null)
        {
            if (!unitParent.isDie)
            {
                InssBloodDisplay();
            }
        }
    }
}
