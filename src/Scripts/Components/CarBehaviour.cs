/*
 * Drives the player's car each physics step from the game manager's speed, brake and nitro factors
 * and the steer input. It fires bullets ahead of itself and turns coins into bonus charge. Each
 * solid hit deals damage, and the wheels are thrown off once HP reaches 0.
 */
using UnityEngine;

public class CarBehaviour : MonoBehaviour {
    public GameObject bulletPrefab;
    public float bulletSpeed = 60.0f;
    public float sideSpeed = 10.0f;
    public float speed;
    public float speedMultipler = 1.0f;

    void FixedUpdate()
    {
        GameManager gameManager = GameManager.instance;
        speedMultipler = gameManager.nitroboost ? 2.0f : 1.0f;
        // For example, speed 20 with the brake (0.5) and nitro (2) gives 20. While paused, forward
        // speed is 0 but steering still moves the car sideways.
        speed = gameManager.pause ? 0f : gameManager.speed * gameManager.speedMultiplier * speedMultipler;
        // the brake holds it at 0.5 for as long as it is pressed
        gameManager.speedMultiplier = 1.0f;
        rigidbody.velocity = Vector3.forward * speed + Vector3.right * PlayerInput.instance.steer * sideSpeed;
    }

    public void Shoot()
    {
        GameObject bullet = Instantiate(bulletPrefab, transform.position + Vector3.forward * 3.0f, Quaternion.identity) as GameObject;
        bullet.rigidbody.velocity = Vector3.forward * (speed + bulletSpeed);
        Destroy(bullet, 2.0f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Coin")
        {
            GameManager.instance.coins++;
            // Each coin adds a tenth of the bar, which BonusManager.Update pays out at 1 or more.
            BonusManager.instance.bonusPowerCharge += 0.1f;
            Destroy(other.gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        GameManager.instance.DamagePlayer(0.2f, true);
        if (GameManager.instance.playerHP == 0)
        {
            foreach (DetachableWheel wheel in GetComponentsInChildren<DetachableWheel>())
            {
                wheel.ActivateCollider();
                wheel.DetachWheel(rigidbody.velocity);
            }
        }
    }
}
