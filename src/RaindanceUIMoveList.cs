/*
 * Shows a world-space row of move slots that scrolls sideways as moves are picked, with an
 * optional progress bar under it. Slots are placed 500 units apart, and _currentItem marks the
 * slot at the origin. That slot is shown at full size, the next one at 0.7 and the rest are
 * hidden. Each forward or backward shift tweens every slot by one step while fading neighbours in
 * or out. ChooseMove fills the current slot, adds a progress block and advances. The feedback
 * methods replay the whole row through chained coroutines, and the canvas turns to face the camera
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaindanceUIMoveList : MonoBehaviour
{
    public RaindanceUIMoveListItem listItemPrefab;
    public Camera mainCam;
    public Image progressBarBlock;
    public Image progessBarBackground;
    public Image ProgressBarFrame;
    public Image progressBarSlider;
    public bool useProgressBar;

    /// <summary>
    /// Stays true for the length of the most recent shift; when shifts overlap, each clears it when
    /// its own wait ends.
    /// </summary>
    public bool listIsMoving { get; private set; }

    private Canvas _canvas;
    /// <summary>
    /// Width zero, height 64: ResetList returns the slider to this empty size, and each
    /// ProgressSliderOneBlock adds 128 to the width.
    /// </summary>
    private readonly Vector2 _defaultProgressSliderSize = new Vector2(0, 64);

    /// <summary>
    /// Spacing between slots, matching the 500-unit step each item moves in MoveForward and
    /// MoveBackward.
    /// </summary>
    private const int _itemOffset = 500;
    private const int _blockOffset = 10;
    private const int _blockWidth = 128;
    private const int _frameWidth = 150;
    private const int _backgroundWidth = 140;
    private const int _progressBarFrameHeigth = 75;
    private const int _progressBarBackgroundHeighth = 45;

    private int _currentItem;
    private List<RaindanceUIMoveListItem> _moveList = new List<RaindanceUIMoveListItem>();
    private readonly List<Image> progressBlocks = new List<Image>();

    private float _fadeTime = 0.2f;
    private float _progressTime = 2;

    private void Awake()
    {
        _canvas = GetComponent<Canvas>();
        ResetList();
    }

    public int GetItemCount()
    {
        return _moveList.Count;
    }

    /// <summary>
    /// Appends a slot whose image, alpha and size stay as the prefab has them; the two-argument
    /// overload also sets the move image and a visibility level.
    /// </summary>
    public void AddItem()
    {
        RaindanceUIMoveListItem item = Instantiate(listItemPrefab) as RaindanceUIMoveListItem;
        item.transform.SetParent(this.transform);
        // New slots go to the right of the last one: the fourth item added (Count 3) starts at x =
        // 1500 and its label reads 4.
        item.InitializeTransform(new Vector3(_itemOffset * _moveList.Count, 0, 0));
        item.SetText((_moveList.Count + 1).ToString());
        _moveList.Add(item);
        if (useProgressBar)
        {
            IncreaseFrameWidth();
        }
    }

    public void AddItem(int move, int visibility)
    {
        RaindanceUIMoveListItem item = Instantiate(listItemPrefab) as RaindanceUIMoveListItem;
        item.transform.SetParent(this.transform);
        item.InitializeTransform(new Vector3(_itemOffset * _moveList.Count, 0, 0)); 
        item.SetImage(move);
        item.SetMoveKnown(true);
        item.SetText((_moveList.Count + 1).ToString());
        _moveList.Add(item);

        // Visibility 0, 1 and 2 map to hidden, 0.7 and full alpha and scale; any other value keeps
        // the prefab's look.
        switch (visibility)
        {
            case 0:
                item.SetAlpha(RaindanceUIMoveListItem.lower);
                item.SetSize(RaindanceUIMoveListItem.lower);
                break;
            case 1:
                item.SetAlpha(RaindanceUIMoveListItem.middle);
                item.SetSize(RaindanceUIMoveListItem.middle);
                break;
            case 2:
                item.SetAlpha(RaindanceUIMoveListItem.upper);
                item.SetSize(RaindanceUIMoveListItem.upper);
                break;
        }

        if (useProgressBar)
        {
            IncreaseFrameWidth();
        }
    }

    public void IncreaseFrameWidth()
    {
        // The frame grows by one block width per slot: with 3 slots it is 150 + 2 * 128 = 406 wide
        // and the background 140 + 256 = 396.
        ProgressBarFrame.rectTransform.sizeDelta = new Vector2(_frameWidth + (_moveList.Count - 1) * _blockWidth, _progressBarFrameHeigth);
        progessBarBackground.rectTransform.sizeDelta = new Vector2(_backgroundWidth + (_moveList.Count - 1) * _blockWidth, _progressBarBackgroundHeighth);
    }

    public void AddProgressBlock()
    {
        Image block = (Image)Instantiate(progressBarBlock);
        block.transform.SetParent(ProgressBarFrame.transform);
        block.rectTransform.localPosition = Vector3.zero;
        // Blocks line up under slots: the block for item 2 sits at x = 10 + 2 * 128 = 266 in the
        // frame. The position uses _currentItem, so the block must be added before the list
        // advances, as ChooseMove does.
        block.rectTransform.anchoredPosition = new Vector3(_blockOffset + _currentItem * _blockWidth, 0, 0);
        block.rectTransform.localScale = Vector3.one;
        block.rectTransform.localRotation = Quaternion.identity;
        // keep track of the blocks to remove again on reset
        progressBlocks.Add(block);
    }

    public void SetListVisible(bool isVisible)
    {
        _canvas.enabled = isVisible;
        if (useProgressBar)
        {
            ProgressBarFrame.enabled = isVisible;
            progessBarBackground.enabled = isVisible;
            progressBarSlider.enabled = isVisible;
        }
    }

    public void MoveListForward()
    {
        for (int i = 0; i < _moveList.Count; i++)
        {
            _moveList[i].MoveForward(_fadeTime);

            // The next slot grows from 0.7 to full and the one after from hidden to 0.7, while the
            // current slot and the one before shrink; the fade coroutines choose each target from
            // the item's present alpha.
            if (i == _currentItem + 1 || i == _currentItem + 2)
            {
                _moveList[i].FadeIn(_fadeTime);
            }
            else if (i == _currentItem || i == _currentItem - 1)
            {
                _moveList[i].FadeOut(_fadeTime);
            }
        }
        _currentItem++;

        StartCoroutine(DoWaitForListToShift(_fadeTime));
    }

    /// <summary>
    /// Same as the parameterless version, but with duration t, which the step-by-step replay in
    /// DoWaitForItemToGoForward passes in.
    /// </summary>
    public void MoveListForward(float t)
    {
        for (int i = 0; i < _moveList.Count; i++)
        {
            _moveList[i].MoveForward(t);

            if (i == _currentItem + 1 || i == _currentItem + 2)
            {
                _moveList[i].FadeIn(t);
            }
            else if (i == _currentItem || i == _currentItem - 1)
            {
                _moveList[i].FadeOut(t);
            }
        }
        _currentItem++;

        StartCoroutine(DoWaitForListToShift(t));
    }

    /// <summary>
    /// Mirror of MoveListForward: every slot slides 500 to the right, the current and next slots
    /// shrink and the two before grow.
    /// </summary>
    public void MoveListBackwards(float t, bool setLastToUnknown)
    {
        for (int i = 0; i < _moveList.Count; i++)
        {
            _moveList[i].MoveBackward(t);

            if (i == _currentItem || i == _currentItem + 1)
            {
                _moveList[i].FadeOut(t);
            }
            else if (i == _currentItem - 1 || i == _currentItem - 2)
            {
                _moveList[i].FadeIn(t);
            }
        }
        _currentItem--;

        StartCoroutine(DoWaitForListToShift(t));

        // After the decrement, _currentItem is the slot being undone: its move image is hidden and
        // the newest progress block is destroyed and dropped, which needs at least one block in
        // the list.
        if (setLastToUnknown)
        {
            _moveList[_currentItem].SetMoveKnown(false);
            Destroy(progressBlocks[progressBlocks.Count - 1]);
            progressBlocks.RemoveAt(progressBlocks.Count - 1);
        }
    }

    //tells the environment to move the list down
    private IEnumerator DoWaitForListToShift(float time)
    {
        listIsMoving = true;
        yield return new WaitForSeconds(time);
        listIsMoving = false;
    }

    public void SetSliderToLastChild()
    {
        if (useProgressBar)
        {
            progressBarSlider.transform.SetAsLastSibling();
        }
    }

    #region Feedback Stuff

    /// <summary>
    /// Count is one less than the number of slots, so a 5-slot list over 2 seconds makes 4 forward
    /// steps of 0.4 seconds each.
    /// </summary>
    public void FullyMoveListForward(float time)
    {
        int count = _moveList.Count - 1;
        float timeEach = time / _moveList.Count;
        StartCoroutine(DoWaitForItemToGoForward(timeEach, count));
    }

    /// <summary>
    /// Uses the same split going backwards and passes false, so moves stay known and no progress
    /// block is removed.
    /// </summary>
    public void FullyMoveListBackwards(float time)
    {
        int count = _moveList.Count - 1;
        float timeEach = time / _moveList.Count;
        StartCoroutine(DoWaitForItemToGoback(timeEach, count));
    }

    public void ProgressSliderOneBlock()
    {
        if (useProgressBar)
        {
            StartCoroutine(DoProgressSliderOneBlock(_progressTime));
        }
    }

    private IEnumerator DoProgressSliderOneBlock(float t)
    {
        float startTime = Time.time;
        float endTime = startTime + t;
        Vector2 startSize = progressBarSlider.rectTransform.sizeDelta;
        // The 128 matches _blockWidth, so each call widens the slider by one block over
        // _progressTime, two seconds.
        Vector2 endSize = startSize + new Vector2(128, 0);
        while (Time.time < endTime)
        {
            progressBarSlider.rectTransform.sizeDelta = Vector2.Lerp(startSize, endSize, (Time.time - startTime) / t);
            yield return null;
        }


        // The loop exits before the lerp fraction reaches one, so the end size is set outright
        // here.
        progressBarSlider.rectTransform.sizeDelta = endSize;
    }

    /// <summary>
    /// Each step shifts once, waits t, then starts a fresh coroutine with count lowered by one; at
    /// count zero the chain stops.
    /// </summary>
    private IEnumerator DoWaitForItemToGoForward(float t, int count)
    {
        if (count > 0)
        {
            count--;
            MoveListForward(t);
            yield return new WaitForSeconds(t);
            StartCoroutine(DoWaitForItemToGoForward(t, count));
        }
    }

    private IEnumerator DoWaitForItemToGoback(float t, int count)
    {
        if (count > 0)
        {
            count--;
            MoveListBackwards(t, false);
            yield return new WaitForSeconds(t);
            StartCoroutine(DoWaitForItemToGoback(t, count));
        }
    }
    #endregion feedback
    /// <summary>
    /// Puts every slot back at its start x (0, 500, 1000, ...), with the first at full size, the
    /// second at 0.7 and the rest hidden, empties the slider and makes the first slot current.
    /// Known moves and progress blocks are left as they are.
    /// </summary>
    public void ResetList()
    {
        for (int i = 0; i < _moveList.Count; i++)
        {
            _moveList[i].SetPositionInRow(_itemOffset * i);

            if (i == 0)
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.upper);
                _moveList[i].SetSize(RaindanceUIMoveListItem.upper);
            }
            else if (i == 1)
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.middle);
                _moveList[i].SetSize(RaindanceUIMoveListItem.middle);
            }
            else
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.lower);
                _moveList[i].SetSize(RaindanceUIMoveListItem.lower);
            }

        }

        if (useProgressBar)
        {
            progressBarSlider.rectTransform.sizeDelta = _defaultProgressSliderSize;
        }
        _currentItem = 0;
    }

    public void OnlyShowLast()
    {
        for (int i = 0; i < _moveList.Count; i++)
        {
            // Lays the row out ending at the origin: with 4 slots the x values are -1500, -1000,
            // -500 and 0.
            _moveList[i].SetPositionInRow(-_itemOffset * (_moveList.Count - 1 - i));

            if (i == _moveList.Count-1)
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.upper);
                _moveList[i].SetSize(RaindanceUIMoveListItem.upper);
            }
            else if (i == _moveList.Count - 2)
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.middle);
                _moveList[i].SetSize(RaindanceUIMoveListItem.middle);
            }
            else
            {
                _moveList[i].SetAlpha(RaindanceUIMoveListItem.lower);
                _moveList[i].SetSize(RaindanceUIMoveListItem.lower);
            }
        }
        _currentItem = _moveList.Count-1;
    }

    public void ChooseMove(int move)
    {
        _moveList[_currentItem].SetImage(move);
        _moveList[_currentItem].SetMoveKnown(true);
        if (useProgressBar)
        {
            AddProgressBlock();
        }

        // On the last slot the list does not advance, so _currentItem stays in range and a further
        // call overwrites that slot.
        if (_currentItem != _moveList.Count - 1)
        {
            MoveListForward();
        }
    }

    // On scendground, reset back to unkown moves
    public void SetAllMovesToUnknown()
    {
        foreach (RaindanceUIMoveListItem item in _moveList)
        {
            item.SetMoveKnown(false);
        }
        // Progress blocks are destroyed together with their GameObjects and the list is emptied;
        // slot positions are not reset here.
        if (useProgressBar)
        {
            foreach (Image i in progressBlocks)
            {
                Destroy(i.gameObject);
            }
            progressBlocks.Clear();
        }
    }

    void Update()
    {
        // LookAt aims the canvas's forward axis at the camera, and the half turn flips it so the
        // side facing along negative forward looks toward the camera.
        transform.LookAt(mainCam.transform);
        transform.Rotate(0, 180, 0);
    }
}
