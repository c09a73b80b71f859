using UnityEngine;

public class ExplosionEnemy : UnitParent {
    private float damageBl;
    public CircleCollider2D boxAtk;
    public ParticleSystem explosion;

    private void OnEnable() {
    }

    private void Start() {
    }

    private void Update() {
    }

    /// <summary>
    /// Plays the explosion particles.
    /// </summary>
    public override void BulletEnemy(float damage) {
        explosion.Play();
    }

    /// <summary>
    /// Damage is scaled by deltaTime for each trigger entry. Touching a PlatformHolder starts
    /// dieDelay.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Hero") || other.CompareTag("Hero7") || other.CompareTag("Hero13") ||
            other.CompareTag("Hero8"))
        {
            other.GetComponent<Herodatamanager>().TakeDame(damageBl * Time.deltaTime, false, "Attack");
        }
        else if (other.CompareTag("PlatformHolder")) {
            StartCoroutine(dieDelay());
        }
    }
}
