/*
 * Drives a gradient background by writing two shader colors to a private copy of this object's
 * material. On each distance update it blends the level's two background start colors by how much
 * of the level has been covered. When the stage completes, a coroutine runs that blend backwards
 * over a set duration. Any other game-state change reloads the color schema from the current level
 * config, and distance updates are ignored until a schema has been loaded.
 */
using System.Collections;
using Zalvevex;
using Zalvevex.Round;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {

public class BackgroundAnimation : MonoBehaviour, IDistanceListener, IGameStateListener {

    /// <summary>
    /// Chooses whether the material is taken from a UI Image or from a MeshRenderer on the same
    /// object.
    /// </summary>
    public bool isUI;
    
    private Contexts _contexts;

    private Material _material;
    private MeshRenderer _mr;
    private Image _img;

    private int _startColorId;
    private int _endColorId;
    
    private ColorSchema _colorSchema;
    
    public float levelCompleteAnimationDuration = 1;
    
    private Image GetImage {
        get {
            if (_img == null) {
                _img = GetComponent<Image>();
            }
            return _img;
        }
    }
    private MeshRenderer GetRenderer {
        get {
            if (_mr == null) {
                _mr = GetComponent<MeshRenderer>();
            }
            return _mr;
        }
    }
    
    private void Awake() {
        var sharedMaterial = isUI ? GetImage.material : GetRenderer.sharedMaterial;
        // The shared material is copied so that color writes change only this object, not every
        // other user of the same material asset.
        _material = new Material(sharedMaterial);
        if (isUI) {
            GetImage.material = _material;
        } else {
            GetRenderer.sharedMaterial = _material;
        }

        _startColorId = Shader.PropertyToID("_StartColor");
        _endColorId = Shader.PropertyToID("_EndColor");
    }

    [Inject]
    private void Init(Contexts contexts) {
        // Two separate meta entities are created, each holding one listener.
        _contexts = contexts;

        _contexts.meta.CreateEntity()
            .AddDistanceListener(this);
        _contexts.meta.CreateEntity()
            .AddGameStateListener(this);
    }

    public void DistanceChanged(float currentDistance, float levelDistance) {
        if (_colorSchema == null) {
            return;
        }
        
        // Progress is the fraction of the level covered. For example, 30 of 120 gives 0.25.
        SetColors(currentDistance / levelDistance);
    }

    public void StateChanged(GameState prev, GameState current) {
        if (current == GameState.StageCompleted) {
            StartCoroutine(LevelCompleteAnimation());
        }
        else {
            // Every state other than StageCompleted reloads the schema, so it follows the level
            // config as the game moves between states.
            _colorSchema = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.CurrentColors;
        }
    }

    /// <summary>
    /// Both ends blend between the same two colors in opposite directions. At progress 0 the start
    /// color gets BGStartBottom and the end color gets BGStartTop; at 1 they swap, and at 0.5 both
    /// equal the midpoint. Color.Lerp clamps progress to the range 0 to 1.
    /// </summary>
    private void SetColors(float progress) {
        var topColor = Color.Lerp(
            _colorSchema.BGStartBottom, 
            _colorSchema.BGStartTop, 
            progress);
        var bottomColor = Color.Lerp(
            _colorSchema.BGStartBottom, 
            _colorSchema.BGStartTop, 
            1 - progress);

        _material.SetColor(_startColorId, topColor);
        _material.SetColor(_endColorId, bottomColor);
    }

    private IEnumerator LevelCompleteAnimation() {
        var timeElapsed = 0f;
            
        while (timeElapsed < levelCompleteAnimationDuration) {
            // Progress falls from 1 toward 0. For example, with a duration of 1 and 0.25 s
            // elapsed, it sets 0.75. The loop stops once the elapsed time reaches the duration, so
            // the last value written stays just above 0.
            SetColors(1 - timeElapsed/levelCompleteAnimationDuration);
            timeElapsed += Time.deltaTime;
            yield return null;
        }
    }
}
}
