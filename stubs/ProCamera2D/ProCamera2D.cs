// Stand-in for the ProCamera2D asset (Com.LuisPedroFonseca.ProCamera2D): the camera keeps its
// list of targets and, after each Update, puts itself (x, y) on their influence-weighted middle;
// ProCamera2DRooms watches that middle against its rooms and raises OnStartedTransition(room
// entered, room left), then OnFinishedTransition after the room's transition time.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [System.Serializable]
    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;
        public Vector2 TargetOffset;
    }

    public class BasePC2D : MonoBehaviour { }

    public class ProCamera2D : MonoBehaviour
    {
        static ProCamera2D instance;

        public static ProCamera2D Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ProCamera2D>();
                return instance;
            }
        }

        public List<CameraTarget> CameraTargets = new List<CameraTarget>();

        /// <summary>The influence-weighted middle of the targets (the camera's own place when it has none).</summary>
        public Vector3 TargetsMidPoint
        {
            get
            {
                float x = 0f, y = 0f, h = 0f, v = 0f;
                foreach (CameraTarget t in CameraTargets)
                {
                    if (t.TargetTransform == null) continue;
                    x += (t.TargetTransform.position.x + t.TargetOffset.x) * t.TargetInfluenceH;
                    y += (t.TargetTransform.position.y + t.TargetOffset.y) * t.TargetInfluenceV;
                    h += t.TargetInfluenceH;
                    v += t.TargetInfluenceV;
                }
                Vector3 p = transform.position;
                return new Vector3(h > 0f ? x / h : p.x, v > 0f ? y / v : p.y, p.z);
            }
        }

        void Awake() { instance = this; }

        public CameraTarget AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f, Vector2 targetOffset = default(Vector2))
        {
            var target = new CameraTarget { TargetTransform = targetTransform, TargetInfluenceH = targetInfluenceH, TargetInfluenceV = targetInfluenceV, TargetOffset = targetOffset };
            CameraTargets.Add(target);
            return target;
        }

        public void RemoveCameraTarget(Transform targetTransform, float duration = 0f)
        {
            CameraTargets.RemoveAll(t => t.TargetTransform == targetTransform);
        }

        internal override void EngineUpdate()
        {
            if (CameraTargets.Count > 0) transform.position = TargetsMidPoint;
        }
    }

    [System.Serializable]
    public class Room
    {
        public string ID = "";
        /// <summary>x, y are the room's centre, as the asset draws it.</summary>
        public Rect Dimensions;
        public float TransitionDuration = 1f;
    }

    [System.Serializable]
    public class RoomEvent : UnityEvent<int, int> { }

    public class ProCamera2DRooms : BasePC2D
    {
        public List<Room> Rooms = new List<Room>();
        public RoomEvent OnStartedTransition = new RoomEvent();
        public RoomEvent OnFinishedTransition = new RoomEvent();

        public int CurrentRoomIndex { get; private set; } = -1;

        int previousRoom = -1;
        float finishAt = -1f;

        /// <summary>Moves into that room: the started event now, the finished one after its transition.</summary>
        public void EnterRoom(int roomIndex)
        {
            previousRoom = CurrentRoomIndex;
            CurrentRoomIndex = roomIndex;
            OnStartedTransition.Invoke(roomIndex, previousRoom);
            finishAt = Time.time + Rooms[roomIndex].TransitionDuration;
        }

        internal override void EngineUpdate()
        {
            if (finishAt >= 0f && Time.time >= finishAt - 1e-5f)
            {
                finishAt = -1f;
                OnFinishedTransition.Invoke(CurrentRoomIndex, previousRoom);
            }
            ProCamera2D cam = ProCamera2D.Instance;
            if (cam == null) return;
            Vector3 p = cam.TargetsMidPoint;
            for (int i = 0; i < Rooms.Count; i++)
            {
                Rect r = Rooms[i].Dimensions;
                if (Mathf.Abs(p.x - r.x) <= r.width / 2f && Mathf.Abs(p.y - r.y) <= r.height / 2f)
                {
                    if (i != CurrentRoomIndex) EnterRoom(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The shake extension: plays a shake preset on the camera; nothing is drawn, so nothing moves.
    /// </summary>
    public class ProCamera2DShake
    {
        public static readonly ProCamera2DShake Instance = new ProCamera2DShake();

        public void Shake(int presetIndex) { }
    }
}
