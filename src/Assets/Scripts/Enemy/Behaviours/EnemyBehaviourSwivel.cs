/*
 * Flies the enemy forward at its ship speed while sweeping its yaw back and forth between 310 and
 * 50 degrees, two seconds per sweep. It also fires pairs of bullets every secondsBetweenBullets.
 */
using UnityEngine;

// Simple straight-through with horizontal turning.
public class EnemyBehaviourSwivel : EnemyBehaviourBase {
	public EnemyBehaviourSwivel(EnemyBase behav, float secondsBetweenBullets) : base(behav) {
		this.secondsBetweenBullets = secondsBetweenBullets;
		
		leftRotation = new Quaternion();
		leftRotation.eulerAngles = new Vector3(0f, 50f, 0f);
		
		rightRotation = new Quaternion();
		rightRotation.eulerAngles = new Vector3(0f, 310f, 0f);
	}	
	
	float leftDirectionTime = 2f;
	float currLeftDirectionTime = 0f;
	
	float rightDirectionTime = 2f;
	float currRightDirectionTime = 0f;
	
	Quaternion leftRotation, rightRotation;
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
		transform.Translate(0, 0, moveAmt);
		
		// Both timers start at 0, so the first sweep goes toward the left rotation. Finishing a
		// sweep zeroes the other sweep's timer, which makes the two branches alternate for as long
		// as the ship exists.
		if(currLeftDirectionTime < leftDirectionTime) {
			currLeftDirectionTime += Time.deltaTime;
			if(currLeftDirectionTime >= leftDirectionTime) {
				currRightDirectionTime = 0f;
			}
			
			// Interpolates the stored y angles as plain numbers, from 310 down to 50, and keeps
			// the current x and z rotation.
			float yComponent = Mathfx.Shermite(rightRotation.eulerAngles.y, leftRotation.eulerAngles.y, currLeftDirectionTime / leftDirectionTime);
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, yComponent, transform.rotation.eulerAngles.z);
		} else if(currRightDirectionTime < rightDirectionTime) {
			currRightDirectionTime += Time.deltaTime;
			if(currRightDirectionTime >= rightDirectionTime) {
				currLeftDirectionTime = 0f;
			}			
			
			float yComponent = Mathfx.Shermite(leftRotation.eulerAngles.y, rightRotation.eulerAngles.y, currRightDirectionTime / rightDirectionTime);
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, yComponent, transform.rotation.eulerAngles.z);
		}

		// Shoot bullets.
		if(timeSinceLastBullet >= secondsBetweenBullets) {
			ShootBullet(2);
			timeSinceLastBullet = 0f;
		}
		timeSinceLastBullet += Time.deltaTime;
	}
}
