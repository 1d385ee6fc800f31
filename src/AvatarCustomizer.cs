/*
 * Dresses and orients a player avatar, covering body material, jersey texture or material, and a
 * head sprite that matches the facing direction. Team and player configs are loaded from Resources
 * in Start. The jersey methods search those teams, so they depend on Start having run. Head
 * sprites for each view are stored on the FaceSwapper. RotateAvatar turns a direction and face
 * mode into a yaw, a chosen head and a mirrored or normal placement, and the head setters and
 * ChangeFaceMode call it to refresh the view. Runs in edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AvatarCustomizer : MonoBehaviour
{
    PlayerConfig playerConfig;
    TeamConfig teamConfig;

    public SkinnedMeshRenderer bodyRenderer;
    public SkinnedMeshRenderer jerseyMeshRenderer;
    public SkinnedMeshRenderer leftShoeRenderer;
    public SkinnedMeshRenderer rightShoeRenderer;
    public FaceSwapper face;
    public Material[] bodyMaterials;
    /// <summary>
    /// Index into bodyMaterials of the material last shown, or -1 when that material is not in the
    /// array.
    /// </summary>
    int currentBodyMatIndex;
    /// <summary>
    /// Last direction and mirroring choice given to RotateAvatar, reused when a head or the face
    /// mode changes.
    /// </summary>
    FacingDirection currentDirection;
    bool fromWest = false;
    /// <summary>
    /// An X scale of -1 mirrors the head sprite horizontally.
    /// </summary>
    Vector3 scaleNormal = new Vector3(1, 1, 1);
    Vector3 scaleReverse = new Vector3(-1, 1, 1);

    void Start()
    {
        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
        teamConfig = Resources.Load("Teams/Teams") as TeamConfig;
        if (playerConfig && teamConfig)
        {
            BSDebugger.Log("players" + playerConfig.basketplayers.Count);
            BSDebugger.Log("tean" + teamConfig.teams.Count);
        }
        else
        {
            BSDebugger.Log("Null");
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Matches by reference, so a separate copy of a material is not found, and the method returns
    /// -1 when nothing matches.
    /// </summary>
    public int LookForBodyMaterialIndex(Material mat)
    {
        for (int i = 0; i < bodyMaterials.Length; i++)
        {
            Material bodyMat = bodyMaterials[i];
            if (object.ReferenceEquals(bodyMat, mat))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// A null material falls back to the first body material at index 0. Otherwise the index is
    /// looked up and may become -1.
    /// </summary>
    public Material DisplayCurrentBodyMatAndRegisterIndex(Material mat)
    {
        if (mat == null)
        {
            mat = bodyMaterials[0];
            currentBodyMatIndex = 0;
        }
        else
        {
            currentBodyMatIndex = LookForBodyMaterialIndex(mat);
        }
        bodyRenderer.material = mat;
        return mat;
    }

    /// <summary>
    /// Steps forward without wrapping. With three materials at index 2, it stays on index 2 and
    /// reapplies that material. From -1 it moves to 0.
    /// </summary>
    public Material NextBodyMat()
    {
        if (currentBodyMatIndex >= bodyMaterials.Length - 1)
        {
            currentBodyMatIndex = bodyMaterials.Length - 1;
            DisplayCurrentBodyMatAndRegisterIndex(bodyMaterials[currentBodyMatIndex]);
            return bodyMaterials[currentBodyMatIndex];
        }
        return DisplayCurrentBodyMatAndRegisterIndex(bodyMaterials[++currentBodyMatIndex]);
    }

    /// <summary>
    /// Steps back without wrapping and stops at index 0. An index of -1 is also clamped to 0.
    /// </summary>
    public Material PreviousBodyMat()
    {
        if (currentBodyMatIndex <= 0)
        {
            currentBodyMatIndex = 0;
            DisplayCurrentBodyMatAndRegisterIndex(bodyMaterials[currentBodyMatIndex]);
            return bodyMaterials[currentBodyMatIndex];
        }
        return DisplayCurrentBodyMatAndRegisterIndex(bodyMaterials[--currentBodyMatIndex]);
    }

    public void ChangeBodyFigure(int bodyFigureIndex)
    {
        GetComponentInChildren<BodyTypeModifier>().ChangeBodyFigure(null, bodyFigureIndex);
    }

    /// <summary>
    /// Each team whose ID matches the player's team gets its jersey texture updated through the
    /// child JerseyModifier, if one exists.
    /// </summary>
    public void ChangeJersey(BasketPlayer player)
    {
        foreach (BasketballTeam team in teamConfig.teams)
        {
            if (team.TeamID == player.team)
            {
                JerseyModifier jerseyMod = GetComponentInChildren<JerseyModifier>();
                if (jerseyMod)
                {
                    jerseyMod.UpdateTextureInfo(team, player, true);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the jersey material with the team's home or away material, loaded by its Resources
    /// path.
    /// </summary>
    public void ChangeJersey(Teams teamid, bool isHome)
    {
        foreach (BasketballTeam team in teamConfig.teams)
        {
            if (team.TeamID == teamid)
            {
                if (isHome)
                {
                    jerseyMeshRenderer.renderer.material = LoadAssetMaterial(team.homeJerseyLocation);
                }
                else
                {
                    jerseyMeshRenderer.renderer.material = LoadAssetMaterial(team.awayJerseyLocation);
                }
            }
        }
    }

    public void UpdateNameAndNumberInTexture(Teams teamID, int jerseyNumber, string lastName, bool isHome)
    {
        foreach (BasketballTeam team in teamConfig.teams)
        {
            if (team.TeamID == teamID)
            {
                JerseyModifier jerseyMod = GetComponentInChildren<JerseyModifier>();
                if (jerseyMod)
                {
                    jerseyMod.UpdateTextureInfo(team, jerseyNumber, lastName, isHome);
                }
            }
        }
    }

    /// <summary>
    /// Stores the head and, when updateView is set, redraws for the current direction. fromWest
    /// picks the mirroring used for straight north or south views.
    /// </summary>
    public void AddFrontHead(Head head, bool updateView = true, bool fromWest = true)
    {
        face.front = head;

        if (updateView)	{ RotateAvatar(currentDirection, fromWest); }
    }

    public void AddSideHead(Head head, bool updateView = true)
    {
        face.side = head;

        if (updateView) { RotateAvatar(currentDirection, true); }
    }

    public void AddBackHead(Head head, bool updateView = true, bool fromWest = true)
    {
        face.back = head;

        if (updateView) { RotateAvatar(currentDirection, fromWest); }
    }

    public void AddExp1Head(Head head, bool updateView = true)
    {
        face.exp1 = head;

        if (updateView) { RotateAvatar(currentDirection, true); }
    }

    public void AddExp2Head(Head head, bool updateView = true)
    {
        face.exp2 = head;

        if (updateView) { RotateAvatar(currentDirection, true); }
    }

    /// <summary>
    /// Resets to the south-facing front view at 180 degrees yaw and body material index 0, with no
    /// jersey material and no front, side or back heads.
    /// </summary>
    public void ClearAllAvatar()
    {
        jerseyMeshRenderer.renderer.material = null;
        face.front = null;
        face.side = null;
        face.back = null;

        face.transform.eulerAngles = new Vector3(0, 180, 0);
        currentDirection = FacingDirection.South;
        currentBodyMatIndex = 0;
        face.ClearRenderer();
    }

    public void ClearHeads()
    {
        face.renderer.sprite = null;
    }

    /// <summary>
    /// A missing head or sprite leaves the current sprite in place. Normal placement uses scale 1
    /// and head.offset. Mirrored placement uses scale -1 on X and head.offsetReversed.
    /// </summary>
    public void UpdateRenderer(Head head, bool isNormal)
    {
        if (head == null || head.HeadSprite2 == null)
            return;

        face.renderer.sprite = head.HeadSprite2;

        if (isNormal)
        {
            face.faceTransform.localScale = scaleNormal;
            face.faceTransform.localPosition = head.offset;
        }
        else
        {
            face.faceTransform.localScale = scaleReverse;
            face.faceTransform.localPosition = head.offsetReversed;
        }
    }

    /// <summary>
    /// Reapplies the stored direction and fromWest so the sprite follows the new mode at once.
    /// </summary>
    public void ChangeFaceMode(FaceSwapper.FaceMode mode)
    {
        face.ChangeFaceMode(mode);
        RotateAvatar(currentDirection, fromWest);
    }
    /// <summary>
    /// Yaw turns clockwise in 45-degree steps, starting from North at 0: East is 90, South 180 and
    /// West 270. The stored direction and fromWest let later head or mode changes redraw the same
    /// view.
    /// </summary>
    public void RotateAvatar(FacingDirection direction, bool fromWest = true)
    {
        currentDirection = direction;
        this.fromWest = fromWest;
        if (face.CurrentFaceMode() == FaceSwapper.FaceMode.normal)
        {
            // Normal mode uses the back head for north-facing views, the front head for
            // south-facing ones and the side head for due east or west. Eastward views are
            // mirrored and westward ones are not. Straight north and south views mirror only when
            // fromWest is false.
            switch (direction)
            {
                case FacingDirection.North:
                    face.transform.eulerAngles = Vector3.zero;
                    if (fromWest)
                        UpdateRenderer(face.back, true);
                    else
                        UpdateRenderer(face.back, false);
                    break;
                case FacingDirection.South:
                    face.transform.eulerAngles = new Vector3(0, 180, 0);
                    if (fromWest)
                        UpdateRenderer(face.front, true);
                    else
                        UpdateRenderer(face.front, false);
                    break;
                case FacingDirection.East:
                    face.transform.eulerAngles = new Vector3(0, 90, 0);
                    UpdateRenderer(face.side, false);
                    break;
                case FacingDirection.West:
                    face.transform.eulerAngles = new Vector3(0, 270, 0);
                    UpdateRenderer(face.side, true);
                    break;
                case FacingDirection.NorthEast:
                    face.transform.eulerAngles = new Vector3(0, 45, 0);
                    UpdateRenderer(face.back, false);
                    break;
                case FacingDirection.NorthWest:
                    face.transform.eulerAngles = new Vector3(0, 315, 0);
                    UpdateRenderer(face.back, true);
                    break;
                case FacingDirection.SouthEast:
                    face.transform.eulerAngles = new Vector3(0, 135, 0);
                    UpdateRenderer(face.front, false);
                    break;
                case FacingDirection.SouthWest:
                    face.transform.eulerAngles = new Vector3(0, 225, 0);
                    UpdateRenderer(face.front, true);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Expression modes keep the back head for north-facing views. Every other direction,
            // including due east and west, shows exp1 in expression1 mode and exp2 otherwise,
            // mirrored by the same east-west rule.
            Head otherFace;
            if(face.CurrentFaceMode() == FaceSwapper.FaceMode.expression1)
                otherFace = face.exp1;
            else
                otherFace = face.exp2;
            switch (direction)
            {
                case FacingDirection.North:
                    face.transform.eulerAngles = Vector3.zero;
                    if (fromWest)
                        UpdateRenderer(face.back, true);
                    else
                        UpdateRenderer(face.back, false);
                    break;
                case FacingDirection.NorthEast:
                    face.transform.eulerAngles = new Vector3(0, 45, 0);
                    UpdateRenderer(face.back, false);
                    break;
                case FacingDirection.NorthWest:
                    face.transform.eulerAngles = new Vector3(0, 315, 0);
                    UpdateRenderer(face.back, true);
                    break;
                case FacingDirection.South:
                    face.transform.eulerAngles = new Vector3(0, 180, 0);
                    if (fromWest)
                        UpdateRenderer(otherFace, true);
                    else
                        UpdateRenderer(otherFace, false);
                    break;
                case FacingDirection.East:
                    face.transform.eulerAngles = new Vector3(0, 90, 0);
                    UpdateRenderer(otherFace, false);
                    break;
                case FacingDirection.West:
                    face.transform.eulerAngles = new Vector3(0, 270, 0);
                    UpdateRenderer(otherFace, true);
                    break;
                case FacingDirection.SouthEast:
                    face.transform.eulerAngles = new Vector3(0, 135, 0);
                    UpdateRenderer(otherFace, false);
                    break;
                case FacingDirection.SouthWest:
                    face.transform.eulerAngles = new Vector3(0, 225, 0);
                    UpdateRenderer(otherFace, true);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resources.Load returns null when nothing at the path loads as a Material.
    /// </summary>
    public Material LoadAssetMaterial(string location)
    {
        return Resources.Load<Material>(location);
    }
}
