/*
 * Turns pointer input on the grid into drawing, pinch-zoom and two-finger pan events. A short tap
 * or a one-finger drag casts a ray from cam and reports the hit Triangle's transform through
 * runDrawEvent and selectTransformEvent; Update raises endDrawEvent once no touches remain.
 * Two-finger drags store per-finger positions from OnBeginDrag and OnDrag, and Zoom and Move turn
 * them into zoomDelta and moveDelta. Update smooths those values and sends them through zoomEvent
 * and moveEvent every frame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each argument type gets a concrete non-generic UnityEvent subclass so the event can be
/// serialized and wired in the inspector; the three below follow the same pattern.
/// </summary>
[System.Serializable]
public class ZoomEvent : UnityEvent<float>
{
}

[System.Serializable]
public class MoveEvent : UnityEvent<Vector2>
{
}

[System.Serializable]
public class DrawEvent : UnityEvent<Vector3>
{
}

[System.Serializable]
public class SelectTransformEvent : UnityEvent<Transform>
{
}

public class TouchState : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler
{
    private int touchCount;

    public bool activeMove;
    public bool activeZoom;
    /// <summary>
    /// Minimum change, in screen pixels between two drag positions, for zoom and pan to register.
    /// </summary>
    public float valueZoomDetect = 5;
    public float valueMoveDetect = 5;

    /// <summary>
    /// Slots 0 and 1 hold the two fingers by pointer id. old is the position from the finger's
    /// previous OnDrag, and current is the latest.
    /// </summary>
    private Vector3[] currentTouchPosition;
    private Vector3[] oldTouchPosition;
    private PointerEventData[] pointerEventData;

    /// <summary>
    /// moveDelta and zoomDelta are the raw values set by Move and Zoom; the current values are what
    /// Update sends after smoothing.
    /// </summary>
    Vector2 currentMoveDelta = Vector2.zero;
    Vector2 moveDelta = Vector2.zero;

    private float currentZoomDelta;
    private float zoomDelta;

    private RectTransform gridRectTransform;

    public ZoomEvent zoomEvent;
    public MoveEvent moveEvent;
    public UnityEvent runDrawEvent;
    public UnityEvent endDrawEvent;
    public SelectTransformEvent selectTransformEvent;
    public bool activeDraw = true;

    /// <summary>
    /// Count two-finger OnDrag calls since the last frame with fewer than two touches. Zoom and
    /// Move only count up on the first three calls, as a warm-up.
    /// </summary>
    private int countGetValueZoom = 0;
    private int countGetValueMove = 0;
    public Camera cam;

    private Vector2 downPosition = new Vector2();
    private Vector2 upPosition = new Vector2();
    /// <summary>
    /// Press and release must be closer than this many pixels to count as a tap; the default of 1
    /// allows only sub-pixel movement.
    /// </summary>
    public float valueDrawDetect = 1;

    /// <summary>
    /// Set by a successful Draw and cleared when Update raises endDrawEvent, so the end event fires
    /// once per stroke.
    /// </summary>
    private bool isDraw;


    void Start()
    {
        gridRectTransform = GetComponent<RectTransform>();

        // Two slots each, one per finger, indexed by pointerId 0 and 1.
        currentTouchPosition = new Vector3[2];
        oldTouchPosition = new Vector3[2];
        pointerEventData = new PointerEventData[2];
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        downPosition = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // This tap path has no touchSupported check, so mouse clicks draw here too; longer
        // movements are left to OnDrag.
        upPosition = eventData.position;
        var distance = Vector2.Distance(downPosition, upPosition);
        if (distance < valueDrawDetect)
        {
            Draw(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Pointer ids below 0 (the mouse) or of 2 or more would index past the two-slot arrays, so
        // they are ignored.
        if (Input.touchSupported && eventData.pointerId >= 0 && eventData.pointerId < 2)
        {
            // Stored so that Move can read each finger's latest delta.
            pointerEventData[eventData.pointerId] = eventData;

            // Input.touchCount counts every touch on the device, so a second finger anywhere
            // switches this from drawing to zoom and pan.
            if (Input.touchCount == 1)
            {
                Draw(eventData);
            }
            else if (Input.touchCount == 2)
            {
                Zoom();
                Move();
            }

            // Zoom and Move above worked on positions from earlier calls; this finger's new
            // position enters only now.
            oldTouchPosition[eventData.pointerId] = currentTouchPosition[eventData.pointerId];
            currentTouchPosition[eventData.pointerId] = eventData.position;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (Input.touchSupported)
        {
            if (eventData.pointerId >= 0 && eventData.pointerId < 2)
            {
                pointerEventData[eventData.pointerId] = eventData;

                // Both slots start at the begin position, so the first OnDrag sees no movement for
                // this finger.
                oldTouchPosition[eventData.pointerId] = eventData.position;
                currentTouchPosition[eventData.pointerId] = eventData.position;
            }
        }
    }

    /// <summary>
    /// True when the two fingers moved in opposite directions on y, or on x, by more than zoomDelta
    /// each. For example, finger 0 moving down 8 and finger 1 up 8 pass when zoomDelta is 5. The
    /// threshold is the current zoomDelta, which Update decays toward 0.
    /// </summary>
    private bool IsActiveZoom()
    {
        float dy0 = Mathf.Abs(currentTouchPosition[0].y - oldTouchPosition[0].y);
        float dy1 = Mathf.Abs(currentTouchPosition[1].y - oldTouchPosition[1].y);

        float dx0 = Mathf.Abs(currentTouchPosition[0].x - oldTouchPosition[0].x);
        float dx1 = Mathf.Abs(currentTouchPosition[1].x - oldTouchPosition[1].x);
        if (currentTouchPosition[0].y < oldTouchPosition[0].y && currentTouchPosition[1].y > oldTouchPosition[1].y && dy0 > zoomDelta && dy1 > zoomDelta ||
            currentTouchPosition[0].y > oldTouchPosition[0].y && currentTouchPosition[1].y < oldTouchPosition[1].y && dy0 > zoomDelta && dy1 > zoomDelta ||
            currentTouchPosition[0].x < oldTouchPosition[0].x && currentTouchPosition[1].x > oldTouchPosition[1].x && dx0 > zoomDelta && dx1 > zoomDelta ||
            currentTouchPosition[0].x > oldTouchPosition[0].x && currentTouchPosition[1].x < oldTouchPosition[1].x && dx0 > zoomDelta && dx1 > zoomDelta)
        {
            return true;
        }

        return false;
    }

    private void Zoom()
    {
        if (!activeZoom)
        {
            return;
        }

        // Compares finger spacing at the previous and latest positions. With valueZoomDetect 5,
        // spacings 100 and 112 give zoomDelta 12, and 100 and 88 give -12.
        float pointDistance = Vector3.Distance(oldTouchPosition[0], oldTouchPosition[1]);
        float currentDistance = Vector3.Distance(currentTouchPosition[0], currentTouchPosition[1]);

        var isZoom = IsActiveZoom();

        // A value is set only after the warm-up and only when IsActiveZoom sees opposite motion;
        // otherwise zoomDelta keeps decaying in Update.
        if (countGetValueZoom > 2 && isZoom)
        {
            if (Mathf.Abs(currentDistance - pointDistance) > valueZoomDetect && currentDistance > pointDistance)
            {
                zoomDelta = Mathf.Abs(currentDistance - pointDistance);
            }
            else if (Mathf.Abs(currentDistance - pointDistance) > valueZoomDetect && currentDistance < pointDistance)
            {
                zoomDelta = -Mathf.Abs(currentDistance - pointDistance);
            }
        }
        else
        {
            countGetValueZoom++;
        }
    }

    private void Move()
    {
        if (!activeMove)
        {
            return;
        }

        float dy0 = Mathf.Abs(currentTouchPosition[0].y - oldTouchPosition[0].y);
        float dy1 = Mathf.Abs(currentTouchPosition[1].y - oldTouchPosition[1].y);

        float dx0 = Mathf.Abs(currentTouchPosition[0].x - oldTouchPosition[0].x);
        float dx1 = Mathf.Abs(currentTouchPosition[1].x - oldTouchPosition[1].x);


        // After the warm-up, a pan needs both fingers to move more than valueMoveDetect on the
        // same axis. The value is the average of the two fingers' last deltas, so (4,0) and (6,2)
        // give (5,1).
        if (countGetValueMove > 2)
        {
            if (dy0 > valueMoveDetect && dy1 > valueMoveDetect)
            {
                moveDelta.x = (pointerEventData[0].delta.x + pointerEventData[1].delta.x) / 2;
                moveDelta.y = (pointerEventData[0].delta.y + pointerEventData[1].delta.y) / 2;
            }

            else if (dx0 > valueMoveDetect && dx1 > valueMoveDetect)
            {
                moveDelta.x = (pointerEventData[0].delta.x + pointerEventData[1].delta.x) / 2;
                moveDelta.y = (pointerEventData[0].delta.y + pointerEventData[1].delta.y) / 2;
            }
        }
        else
        {
            countGetValueMove++;
        }
    }

    private void Draw(PointerEventData eventData)
    {
        if (!activeDraw)
        {
            return;
        }

        // Casts a world ray from cam through the pointer. The hit collider is read as a Triangle,
        // and inactive triangles are ignored without any event.
        Ray ray = RectTransformUtility.ScreenPointToRay(cam, eventData.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (!hit.collider.GetComponent<Triangle>().isActive)
            {
                return;
            }

            // runDrawEvent fires on every hit of a stroke, not only the first one.
            isDraw = true;
            runDrawEvent.Invoke();

            selectTransformEvent.Invoke(hit.collider.transform);
        }
    }

    /// <summary>
    /// Returns the pointer position in the grid rect's local space with z at 0, or Vector3.zero
    /// when the conversion fails.
    /// </summary>
    private Vector3 ScreenPointToLocalPoint(PointerEventData ped)
    {
        Vector2 result;
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(gridRectTransform, ped.position, ped.enterEventCamera, out result))
        {
            return Vector3.zero;
        }

        return Vector2ToVector3(result);
    }

    private Vector3 Vector2ToVector3(Vector2 vector2)
    {
        Vector3 vector = new Vector3();
        vector.x = vector2.x;
        vector.y = vector2.y;
        return vector;
    }

    void Update()
    {
        // Touch count stays 0 for mouse input, so endDrawEvent follows a mouse tap-draw on the
        // next frame.
        if (Input.touchCount == 0 && isDraw)
        {
            isDraw = false;
            endDrawEvent.Invoke();
        }

        // Dropping below two touches restarts the zoom and pan warm-up.
        if (Input.touchCount == 0 || Input.touchCount == 1)
        {
            countGetValueZoom = 0;
            countGetValueMove = 0;
        }

        // Lerp clamps its factor to 1. At any frame time of 0.01 s or more (60 fps gives 1.67),
        // the current value takes the raw value in full and the raw value resets to 0, so each
        // Move or Zoom result is sent for one frame. Only faster frames blend.
        currentMoveDelta = Vector2.Lerp(currentMoveDelta, moveDelta, Time.deltaTime * 100);
        moveDelta = Vector2.Lerp(moveDelta, Vector2.zero, Time.deltaTime * 100);

        currentZoomDelta = Mathf.Lerp(currentZoomDelta, zoomDelta, Time.deltaTime * 100);
        zoomDelta = Mathf.Lerp(currentZoomDelta, 0, Time.deltaTime * 100);

        // Both events fire every frame, with zero values when idle.
        zoomEvent.Invoke(currentZoomDelta);
        moveEvent.Invoke(currentMoveDelta);
    }
}
