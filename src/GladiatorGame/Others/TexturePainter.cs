/*
 * Lets the player paint a texture by stamping sprites. While the mouse is held, a ray from
 * sceneCamera finds the texture coordinate under the cursor and places a brush or decal prefab at
 * that spot inside brushContainer. After 1000 stamps, canvasTexture is copied into a new Texture2D
 * that becomes baseMaterial's texture, the stamps are destroyed and the image is written as a PNG
 * under persistentDataPath. The saving flag blocks stamping and hides the cursor during that
 * window. Skins, undo and loading a saved PNG replace the same texture or clear the same stamps.
 */
using GladiatorGame.Manager;
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace GladiatorGame.Others
{
    public class TexturePainter : MonoBehaviour
    {
        public GameObject brushCursor;
        public GameObject brushContainer;

        public Camera sceneCamera;
        public Camera canvasCam;

        public Sprite cursorPaint, cursorDecal;
        public RenderTexture canvasTexture;
        public Material baseMaterial;

        float brushSize = 0.1f;
        int m_skinColorID;

        Painter_BrushMode mode = Painter_BrushMode.PAINT;

        Color brushColor;
        Sprite brushType;
        int brushCounter;

        bool saving = false;
        int MAX_BRUSH_COUNT = 1000;

        /// <summary>
        /// Brush colour, sprite and size are pulled from CustomizationManager and the slider every
        /// frame, so a size set through SetBrushSize is overwritten on the next Update.
        /// </summary>
        private void Update()
        {
            brushColor = ObjectList.Instance.CustomizationManager.CurrentSelectedColor;
            brushType = ObjectList.Instance.CustomizationManager.CurrentSelectedType;
            brushSize = ObjectList.Instance.BrushSizeSlider.value;

            brushCursor.transform.localScale = Vector3.one * brushSize * 0.1f;

            if (Input.GetMouseButton(0))
            {
                DoAction();
            }

            // Undo is offered only while unbaked stamps exist; the counter returns to 0 after a
            // bake or Undo.
            if(brushCounter > 0)
            {
                ObjectList.Instance.UndoPaintButton.interactable = true;
            }
            else
            {
                ObjectList.Instance.UndoPaintButton.interactable = false;
            }

            UpdateBrushCursor();
        }

        void DoAction()
        {
            // While a bake is pending, nothing is placed or counted.
            if (saving) return;
            Vector3 uvWorldPosition = Vector3.zero;
            if (HitTestUVPosition(ref uvWorldPosition))
            {
                GameObject brushObj;

                if (mode == Painter_BrushMode.PAINT)
                {
                    // Paint stamps take the current colour and sprite; decal stamps keep the
                    // prefab's own look.
                    brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntity"));
                    SpriteRenderer r = brushObj.GetComponent<SpriteRenderer>();
                    r.color = brushColor;
                    r.sprite = brushType;
                }
                else
                {
                    brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/DecalEntity"));
                }

                brushColor.a = brushSize * 2f;

                brushObj.transform.parent = brushContainer.transform;
                brushObj.transform.localPosition = uvWorldPosition;
                brushObj.transform.localScale = Vector3.one * brushSize * 0.1f;
            }

            // The counter rises on every held frame, hit or not, so 1000 frames of holding trigger
            // a bake.
            brushCounter++;
            if (brushCounter >= MAX_BRUSH_COUNT)
            {
                brushCursor.SetActive(false);
                saving = true;
                Invoke("SaveTexture", 0.1f);
            }
        }

        void UpdateBrushCursor()
        {
            var uvWorldPosition = Vector3.zero;

            if (HitTestUVPosition(ref uvWorldPosition) && !saving)
            {
                brushCursor.SetActive(true);
                brushCursor.transform.position = uvWorldPosition + brushContainer.transform.position;
            }
            else
            {
                brushCursor.SetActive(false);
            }
        }

        bool HitTestUVPosition(ref Vector3 uvWorldPosition)
        {
            var cursorPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
            var cursorRay = sceneCamera.ScreenPointToRay(cursorPos);
            RaycastHit hit;

            if (Physics.Raycast(cursorRay, out hit, 200))
            {

                MeshCollider meshCollider = hit.collider as MeshCollider;

                // RaycastHit.textureCoord is only meaningful for a MeshCollider with a mesh, so
                // any other hit counts as a miss.
                if (meshCollider == null || meshCollider.sharedMesh == null)
                    return false;

                Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);

                // With orthographicSize 0.5, texture coordinate (0.7, 0.3) maps to (0.2, -0.2, 0),
                // so UV (0.5, 0.5) lands at the container origin.
                uvWorldPosition.x = pixelUV.x - canvasCam.orthographicSize; //To center the UV on X
                uvWorldPosition.y = pixelUV.y - canvasCam.orthographicSize; //To center the UV on Y
                uvWorldPosition.z = 0.0f;
                return true;
            }
            else
            {
                return false;
            }
        }

        void SaveTexture()
        {
            brushCounter = 0;
            System.DateTime date = System.DateTime.Now;

            // ReadPixels reads from the active render target, so canvasTexture is made active for
            // the copy and reset afterwards; RGB24 drops alpha.
            RenderTexture.active = canvasTexture;
            Texture2D tex = new Texture2D(canvasTexture.width, canvasTexture.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, canvasTexture.width, canvasTexture.height), 0, 0);
            tex.Apply();

            RenderTexture.active = null;
            baseMaterial.mainTexture = tex;

            // The stamps are destroyed because their result now lives in baseMaterial's texture.
            foreach (Transform t in brushContainer.transform)
            {
                Destroy(t.gameObject);
            }

            // The coroutine does all its work before its only yield, so the file is written during
            // this call.
            StartCoroutine("SaveTextureToFile", tex);
            Invoke("ShowCursor", 0.1f);
        }

        void ShowCursor()
        {
            saving = false;
        }

        public void SetBrushMode(Painter_BrushMode brushMode)
        {
            mode = brushMode;
            brushCursor.GetComponent<SpriteRenderer>().sprite = (brushMode == Painter_BrushMode.PAINT) ? cursorPaint : cursorDecal;
        }

        public void SetBrushSize(float newBrushSize)
        {
            brushSize = newBrushSize;
            brushCursor.transform.localScale = Vector3.one * brushSize;
        }

        public void ChangeSkinColor(int p_skin)
        {
            baseMaterial.mainTexture = ObjectList.Instance.CustomizationManager.m_skinsColorsMaterials[p_skin].mainTexture;

            m_skinColorID = p_skin;
        }

        /// <summary>
        /// Returns true when baseMaterial shows one of the preset skin textures rather than a
        /// painted or loaded one. It compares texture references and checks every entry, even after
        /// a match.
        /// </summary>
        public bool CheckIfHasSkin()
        {
            bool t_hasSkin = false;

            for (int i = 0; i < ObjectList.Instance.CustomizationManager.m_skinsColorsMaterials.Count; i++)
            {
                if(baseMaterial.mainTexture == ObjectList.Instance.CustomizationManager.m_skinsColorsMaterials[i].mainTexture)
                {
                    t_hasSkin = true;
                }
                else
                {
                    continue;
                }
            }

            return t_hasSkin;
        }

        public void Undo()
        {
            // Undo discards every unbaked stamp at once; strokes already baked into baseMaterial
            // stay.
            brushCounter = 0;

            foreach (Transform t in brushContainer.transform)
            {
                Destroy(t.gameObject);
            }
        }

        public void LoadTexture(int p_saveID)
        {

            // Files live at persistentDataPath\UserCreation\FaceTexture<id>.png. SaveTextureToFile
            // names the file with the current hero class id, so passing that id reads its save. A
            // missing file leaves the texture unchanged.
            var t_fullPath = Application.persistentDataPath + "\\UserCreation\\";
            var t_fileName = "FaceTexture" + p_saveID + ".png";

            byte[] t_SaveBytes;

            if (File.Exists(t_fullPath + t_fileName))
            {
                t_SaveBytes = File.ReadAllBytes(t_fullPath + t_fileName);

                Texture2D t_loadedTex = new Texture2D(canvasTexture.width, canvasTexture.height, TextureFormat.RGB24, false);
                t_loadedTex.Apply();

                // LoadImage replaces the contents and size with those of the PNG, so the starting
                // dimensions do not limit the result.
                t_loadedTex.LoadImage(t_SaveBytes);

                baseMaterial.mainTexture = t_loadedTex;
            }
        }
        
        IEnumerator SaveTextureToFile(Texture2D savedTexture)
        {
            brushCounter = 0;
            string fullPath = Application.persistentDataPath + "\\UserCreation\\";
            DateTime date = System.DateTime.Now;

            int classID = (int)ObjectList.Instance.SaveManager.CurrentHeroClass;

            string fileName = "FaceTexture" + classID + ".png";

            if (!Directory.Exists(fullPath))
                Directory.CreateDirectory(fullPath);

            byte[] bytes = savedTexture.EncodeToPNG();
            File.WriteAllBytes(fullPath + fileName, bytes);

            Debug.Log("<color=orange>Saved Successfully!</color>" + fullPath + fileName);
            yield return null;
        }

        /// <summary>
        /// Holds the index last passed to ChangeSkinColor, 0 until then; painting does not change
        /// it.
        /// </summary>
        public int SkinColorID
        {
            get
            {
                return m_skinColorID;
            }
        }
    }

}
