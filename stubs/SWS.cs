// Stand-in for the waypoint-mover package (SWS) that the scripts use: a path of waypoints and a mover
// that walks it at a speed in units a second, with the members the scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
	}

	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public float speed = 5f;

		/// <summary>The last waypoint reached.</summary>
		public int currentPoint;

		Dictionary<int, float> delays = new Dictionary<int, float>();
		bool moving, paused;
		float waiting;

		void Start ()
		{
			StartMove();
		}

		/// <summary>Starts the path from waypoint 0.</summary>
		public void StartMove ()
		{
			if (pathContainer == null) return;
			transform.position = pathContainer.waypoints[0].position;
			moving = true;
			paused = false;
			Reach(0);
		}

		void Reach (int point)
		{
			currentPoint = point;
			waiting = delays.TryGetValue(point, out float delay) ? delay : 0f;
			if (point == pathContainer.waypoints.Length - 1) moving = false;
		}

		void Update ()
		{
			if (!moving || paused) return;
			if (waiting > 0) { waiting -= Time.deltaTime; return; }
			Vector3 next = pathContainer.waypoints[currentPoint + 1].position;
			transform.LookAt(next);
			transform.position = Vector3.MoveTowards(transform.position, next, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, next) < 1e-4f) Reach(currentPoint + 1);
		}

		public void Pause () { paused = true; }
		public void Resume () { paused = false; }

		/// <summary>Halts until StartMove.</summary>
		public void Stop () { moving = false; }

		public void ChangeSpeed (float value) { speed = value; }

		public void SetPath (PathManager path)
		{
			pathContainer = path;
			StartMove();
		}

		internal override void AfterCopy () { delays = new Dictionary<int, float>(delays); }

		/// <summary>The seconds to wait on reaching the waypoint.</summary>
		public void SetDelay (int point, float seconds) { delays[point] = seconds; }
	}
}
