/*
 * Holds per-object Inspector values. ColliderScr reads Pos, Angle, funcName, obj and obj2 to
 * place, tilt and continue dropped objects.
 */
using UnityEngine;

public class DragValues : MonoBehaviour
{
    public Vector3 Pos;
    public Vector3 pos2;
    public string funcName;
    public int barIngredientNo;
    public float time;
    public float xG, xL, yG, yL;
    public float Angle;
    public bool flag;
    public float x1;
    public float x2;
    public float y;
    public GameObject obj;
    public GameObject obj2;

}
