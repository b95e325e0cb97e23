/*
 * A single numbered tile on a doubling-merge board. It slides toward a target position each frame
 * and merges with a partner tile by doubling its own value and destroying the partner. It can also
 * be doubled in place by a click while an item is active. Pairing happens in CombineBlock, which
 * flags both tiles; Update then waits until neither tile is moving, runs Combine and reports the
 * new value to the BlockController found by tag. Combine and UpGradeBlock share one
 * value-to-sprite table that swaps the two body sprites and the label and marks the matching
 * GM.Cat_DB slot as reached.
 */
using UnityEngine;

public class NumBlock : MonoBehaviour {

	/// <summary>
	/// Speed in local-space units per second. Update multiplies it by Time.deltaTime, so at 1000
	/// and a 0.016 s frame a tile advances 16 units that frame.
	/// </summary>
	public float blockMoveSpeed;

	/// <summary>
	/// Factor applied on every merge and upgrade, so a 2 tile becomes 4, then 8, and so on.
	/// </summary>
	const int basedNumber = 2;

	/// <summary>
	/// True from Move until the tile sits exactly on targetPosition. While either tile of a pair is
	/// still moving, Update holds the merge back.
	/// </summary>
	private bool isMove = false;
	/// <summary>
	/// Destination in the parent's local space. MoveEnd resets it to (-1,-1,-1) once the tile
	/// arrives.
	/// </summary>
	private Vector3 targetPosition = new Vector3();
	/// <summary>
	/// The tile that will be absorbed into this one. Only the surviving tile holds this reference,
	/// so only that tile ever runs Combine.
	/// </summary>
	private NumBlock combinedBlock = null;

	/// <summary>
	/// Current tile value, doubled by Combine or UpGradeBlock. The sprite table below only covers
	/// powers of two from 4 to 16384.
	/// </summary>
	public int blockNumber;
	/// <summary>
	/// Backing field for IsCombine. It is set on both tiles of a pair, not just the survivor.
	/// </summary>
	private bool isCombine = false;

    public bool catEquipChk = false;

    /// <summary>
    /// Two body sprites whose spriteName is swapped when the value changes. MakePixelPerfect is
    /// then called so each sprite takes the size of its new image.
    /// </summary>
    public UISprite body1;
    public UISprite body2;

    /// <summary>
    /// Label showing the value. It is only rewritten when the new value matches a branch of the
    /// sprite table.
    /// </summary>
    public UILabel numberText;
    /// <summary>
    /// Holder of the number display. Start shows or hides it once from GM.numberOnChk, so a later
    /// change to that flag does not reach tiles that already exist.
    /// </summary>
    public GameObject _numObj;

    /// <summary>
    /// Runs once when the tile is created and only sets the visibility of the number display.
    /// </summary>
    void Start()
    {
        if(GM.numberOnChk)
        {
            _numObj.SetActive(true);
        }
        else
        {
            _numObj.SetActive(false);
        }
    }

	/// <summary>
	/// Each frame, Update first tries to finish a pending merge, then advances any slide in
	/// progress.
	/// </summary>
	void Update () {

		// The merge waits until both tiles have stopped, so the partner is not destroyed
		// mid-slide. The absorbed tile also has IsCombine set, but its combinedBlock is null, so
		// it never enters this branch itself.
		if (IsCombine == true && combinedBlock != null && !IsMove && !combinedBlock.IsMove) {
			Combine ();

            // The score is added after Combine has already doubled blockNumber, so merging two 4
            // tiles adds 8. The manager is looked up by tag on each merge, so an active object
            // with that tag and a BlockController must exist.
            BlockController bController = GameObject.FindGameObjectWithTag ("NumBlockManeger").GetComponent <BlockController>();
            bController.AddScore(blockNumber);

		}

		if (IsMove == true) {
			// The step for this frame scales with frame time, which keeps the slide speed
			// independent of frame rate.
			float distance = blockMoveSpeed * Time.deltaTime;
			Vector3 currentPosition = transform.localPosition;
			// MoveTowards never overshoots: when the remaining distance is shorter than the step,
			// it returns the target itself. That is why the equality test below is reached.
			transform.localPosition = Vector3.MoveTowards (currentPosition, targetPosition, distance);
			
			// Unity's Vector3 equality is approximate to a tiny tolerance. Because MoveTowards
			// lands on the target exactly, this test reliably ends the slide.
			if (transform.localPosition == targetPosition) {
				MoveEnd();
			}
		}
	}

	/// <summary>
	/// Called only from Update on the surviving tile, after CombineBlock paired it with a partner
	/// and both tiles have stopped.
	/// </summary>
	void Combine() {

        // Raises a shared sound flag for another component to act on. Nothing in this class clears
        // it.
        EftSoundMgr.hitSound = true;

		// Doubling happens before the table lookup, so the table is keyed by the new value; a 4
		// merging into 8 shows the 8 sprite.
		blockNumber *= basedNumber;

        // GM.AnimalChangeChk chooses the sprite set. A value of 0 uses cat sprites and Cat_DB
        // slots 1 to 13, and 1 uses dog sprites and slots 15 to 27. Any other value leaves the
        // sprites, label and Cat_DB untouched while the tile value still doubles.
        if(GM.AnimalChangeChk == 0)
        {
            // Each branch maps a value 2^n to sprite cat{n} and Cat_DB[n - 1]. For example, 32 =
            // 2^5 gives cat5 and slot 4. A value outside 4..16384 matches no branch, so the old
            // sprite and label stay.
            if (blockNumber == 4)
            {
                body1.spriteName = "cat2";
                body2.spriteName = "cat2_1";
                numberText.text = "4";

                // Changing AMOUNT from 0 to 1 records the first time this value is reached. A
                // count already above 0 is left unchanged.
                if (GM.Cat_DB[1].AMOUNT == 0)
                {
                    GM.Cat_DB[1].AMOUNT = 1;
                }
            }
            else if (blockNumber == 8)
            {
                body1.spriteName = "cat3";
                body2.spriteName = "cat3_1";
                numberText.text = "8";

                if (GM.Cat_DB[2].AMOUNT == 0)
                {
                    GM.Cat_DB[2].AMOUNT = 1;
                }
            }
            else if (blockNumber == 16)
            {
                body1.spriteName = "cat4";
                body2.spriteName = "cat4_1";
                numberText.text = "16";

                if (GM.Cat_DB[3].AMOUNT == 0)
                {
                    GM.Cat_DB[3].AMOUNT = 1;
                }
            }
            else if (blockNumber == 32)
            {
                body1.spriteName = "cat5";
                body2.spriteName = "cat5_1";
                numberText.text = "32";

                if (GM.Cat_DB[4].AMOUNT == 0)
                {
                    GM.Cat_DB[4].AMOUNT = 1;
                }
            }
            else if (blockNumber == 64)
            {
                body1.spriteName = "cat6";
                body2.spriteName = "cat6_1";
                numberText.text = "64";

                if (GM.Cat_DB[5].AMOUNT == 0)
                {
                    GM.Cat_DB[5].AMOUNT = 1;
                }
            }
            else if (blockNumber == 128)
            {
                body1.spriteName = "cat7";
                body2.spriteName = "cat7_1";
                numberText.text = "128";

                if (GM.Cat_DB[6].AMOUNT == 0)
                {
                    GM.Cat_DB[6].AMOUNT = 1;
                }
            }
            else if (blockNumber == 256)
            {
                body1.spriteName = "cat8";
                body2.spriteName = "cat8_1";
                numberText.text = "256";

                if (GM.Cat_DB[7].AMOUNT == 0)
                {
                    GM.Cat_DB[7].AMOUNT = 1;
                }
            }
            else if (blockNumber == 512)
            {
                body1.spriteName = "cat9";
                body2.spriteName = "cat9_1";
                numberText.text = "512";

                if (GM.Cat_DB[8].AMOUNT == 0)
                {
                    GM.Cat_DB[8].AMOUNT = 1;
                }
            }
            else if (blockNumber == 1024)
            {
                body1.spriteName = "cat10";
                body2.spriteName = "cat10_1";
                numberText.text = "1024";

                if (GM.Cat_DB[9].AMOUNT == 0)
                {
                    GM.Cat_DB[9].AMOUNT = 1;
                }
            }
            else if (blockNumber == 2048)
            {
                body1.spriteName = "cat11";
                body2.spriteName = "cat11_1";
                numberText.text = "2048";

                if (GM.Cat_DB[10].AMOUNT == 0)
                {
                    GM.Cat_DB[10].AMOUNT = 1;
                }
            }
            else if (blockNumber == 4096)
            {
                body1.spriteName = "cat12";
                body2.spriteName = "cat12_1";
                numberText.text = "4096";

                if (GM.Cat_DB[11].AMOUNT == 0)
                {
                    GM.Cat_DB[11].AMOUNT = 1;
                }
            }
            else if (blockNumber == 8192)
            {
                body1.spriteName = "cat13";
                body2.spriteName = "cat13_1";
                numberText.text = "8192";

                if (GM.Cat_DB[12].AMOUNT == 0)
                {
                    GM.Cat_DB[12].AMOUNT = 1;
                }
            }
            else if (blockNumber == 16384)
            {
                body1.spriteName = "cat14";
                body2.spriteName = "cat14_1";
                numberText.text = "16384";

                if (GM.Cat_DB[13].AMOUNT == 0)
                {
                    GM.Cat_DB[13].AMOUNT = 1;
                }
            }
            // This flag is set after every cat-set merge, whether or not any branch matched.
            BgMove.newAnimalChk = true;
        }
        else if(GM.AnimalChangeChk == 1)
        {
            // Dog slots are offset by 14 from the cat ones. For example, 64 = 2^6 gives dog6 and
            // Cat_DB[6 - 1 + 14], which is Cat_DB[19].
            if(blockNumber == 4)
            {
                body1.spriteName = "dog2";
                body2.spriteName = "dog2_1";
                numberText.text = "4";

                if (GM.Cat_DB[15].AMOUNT == 0)
                {
                    GM.Cat_DB[15].AMOUNT = 1;
                }
            }
            else if (blockNumber == 8)
            {
                body1.spriteName = "dog3";
                body2.spriteName = "dog3_1";
                numberText.text = "8";

                if (GM.Cat_DB[16].AMOUNT == 0)
                {
                    GM.Cat_DB[16].AMOUNT = 1;
                }
            }
            else if (blockNumber == 16)
            {
                body1.spriteName = "dog4";
                body2.spriteName = "dog4_1";
                numberText.text = "16";

                if (GM.Cat_DB[17].AMOUNT == 0)
                {
                    GM.Cat_DB[17].AMOUNT = 1;
                }
            }
            else if (blockNumber == 32)
            {
                body1.spriteName = "dog5";
                body2.spriteName = "dog5_1";
                numberText.text = "32";

                if (GM.Cat_DB[18].AMOUNT == 0)
                {
                    GM.Cat_DB[18].AMOUNT = 1;
                }
            }
            else if (blockNumber == 64)
            {
                body1.spriteName = "dog6";
                body2.spriteName = "dog6_1";
                numberText.text = "64";

                if (GM.Cat_DB[19].AMOUNT == 0)
                {
                    GM.Cat_DB[19].AMOUNT = 1;
                }
            }
            else if (blockNumber == 128)
            {
                body1.spriteName = "dog7";
                body2.spriteName = "dog7_1";
                numberText.text = "128";

                if (GM.Cat_DB[20].AMOUNT == 0)
                {
                    GM.Cat_DB[20].AMOUNT = 1;
                }
            }
            else if (blockNumber == 256)
            {
                body1.spriteName = "dog8";
                body2.spriteName = "dog8_1";
                numberText.text = "256";

                if (GM.Cat_DB[21].AMOUNT == 0)
                {
                    GM.Cat_DB[21].AMOUNT = 1;
                }
            }
            else if (blockNumber == 512)
            {
                body1.spriteName = "dog9";
                body2.spriteName = "dog9_1";
                numberText.text = "512";

                if (GM.Cat_DB[22].AMOUNT == 0)
                {
                    GM.Cat_DB[22].AMOUNT = 1;
                }
            }
            else if (blockNumber == 1024)
            {
                body1.spriteName = "dog10";
                body2.spriteName = "dog10_1";
                numberText.text = "1024";

                if (GM.Cat_DB[23].AMOUNT == 0)
                {
                    GM.Cat_DB[23].AMOUNT = 1;
                }
            }
            else if (blockNumber == 2048)
            {
                body1.spriteName = "dog11";
                body2.spriteName = "dog11_1";
                numberText.text = "2048";

                if (GM.Cat_DB[24].AMOUNT == 0)
                {
                    GM.Cat_DB[24].AMOUNT = 1;
                }
            }
            else if (blockNumber == 4096)
            {
                body1.spriteName = "dog12";
                body2.spriteName = "dog12_1";
                numberText.text = "4096";

                if (GM.Cat_DB[25].AMOUNT == 0)
                {
                    GM.Cat_DB[25].AMOUNT = 1;
                }
            }
            else if (blockNumber == 8192)
            {
                body1.spriteName = "dog13";
                body2.spriteName = "dog13_1";
                numberText.text = "8192";

                if (GM.Cat_DB[26].AMOUNT == 0)
                {
                    GM.Cat_DB[26].AMOUNT = 1;
                }
            }
            else if (blockNumber == 16384)
            {
                body1.spriteName = "dog14";
                body2.spriteName = "dog14_1";
                numberText.text = "16384";

                if (GM.Cat_DB[27].AMOUNT == 0)
                {
                    GM.Cat_DB[27].AMOUNT = 1;
                }
            }
            // As in the cat set, this flag is set whether or not any dog branch matched.
            BgMove.newAnimalChk = true;
        }

        // Resizes both sprites to the native size of their new images. This runs even when no
        // branch changed them.
        body1.MakePixelPerfect();
        body2.MakePixelPerfect();
		// Unity defers Destroy until the end of the current frame, so combinedBlock.gameObject can
		// still be read on the next line. Removing it from GM.BlockNum keeps that shared list from
		// holding the destroyed tile.
		Destroy (combinedBlock.gameObject);
        GM.BlockNum.Remove(combinedBlock.gameObject);

        // Clearing both fields stops Update from merging again next frame and lets this tile be
        // paired anew.
        IsCombine = false;
		combinedBlock = null;
	}

	/// <summary>
	/// Called on the tile that survives, with the tile to absorb as the argument. Both tiles get
	/// IsCombine at once, but the actual merge waits in Update until both stop moving.
	/// </summary>
	public void CombineBlock(NumBlock block) {
		combinedBlock = block;
		combinedBlock.IsCombine = true;
		
        // Needs an Animator on the same object. The "combine" trigger plays right away, before the
        // merge itself happens.
        GetComponent<Animator>().SetTrigger("combine");
		IsCombine = true;
	}

	/// <summary>
	/// Public entry point that sets the Animator's "idle" trigger. Nothing in this class calls it.
	/// </summary>
	public void BlockAniIdle() {

        GetComponent<Animator>().SetTrigger("idle");
	}

	/// <summary>
	/// Only records the target; Update performs the motion. Calling Move again before arrival
	/// redirects the tile to the new target.
	/// </summary>
	public void Move(Vector3 target) {
		isMove = true;
		targetPosition = target;
	}

	/// <summary>
	/// Called from Update on arrival. Only Move sets a new target, and it also sets isMove, so the
	/// reset value is never travelled to.
	/// </summary>
	public void MoveEnd() {
		isMove = false;
		targetPosition.Set (-1, -1, -1);

	}

	/// <summary>
	/// Read-only view of the value for other classes, although the blockNumber field is public as
	/// well.
	/// </summary>
	public int BlockNumber {
		get { return blockNumber;}
	}

	/// <summary>
	/// Writable so that CombineBlock on one tile can flag its partner.
	/// </summary>
	public bool IsCombine {
		get { return isCombine; }
		set { isCombine = value; }
	}
	
	/// <summary>
	/// Read-only. Only Move and MoveEnd change the backing field.
	/// </summary>
	public bool IsMove {
		get { return isMove; }
	}



    /// <summary>
    /// NGUI sends OnClick to a clicked object that has a collider. The upgrade applies only while
    /// NumberBlockManegement.isPause and GM.item_UsingChk are both set and the tile holds at least
    /// 2.
    /// </summary>
    void OnClick()
    {
        if(NumberBlockManegement.isPause && GM.item_UsingChk && blockNumber >= 2)
        {
            UpGradeBlock();
            // The item flag is cleared here even when UpGradeBlock does nothing because GM.menuChk
            // is not 1.
            GM.item_UsingChk = false;
        }
    }

    /// <summary>
    /// Doubles this tile in place with the same sprite table as Combine. It destroys no partner and
    /// adds no score.
    /// </summary>
    void UpGradeBlock()
    {
        // Every effect of the upgrade, including the doubling, depends on GM.menuChk being 1.
        if (GM.menuChk == 1)
        {
            EftSoundMgr.hitSound = true;

            blockNumber *= basedNumber;

            // Same mapping as in Combine. For example, a 256 tile in the dog set becomes 512,
            // shows dog9 and marks Cat_DB[22].
            if (GM.AnimalChangeChk == 0)
            {
                if (blockNumber == 4)
                {
                    body1.spriteName = "cat2";
                    body2.spriteName = "cat2_1";
                    numberText.text = "4";

                    if (GM.Cat_DB[1].AMOUNT == 0)
                    {
                        GM.Cat_DB[1].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 8)
                {
                    body1.spriteName = "cat3";
                    body2.spriteName = "cat3_1";
                    numberText.text = "8";

                    if (GM.Cat_DB[2].AMOUNT == 0)
                    {
                        GM.Cat_DB[2].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 16)
                {
                    body1.spriteName = "cat4";
                    body2.spriteName = "cat4_1";
                    numberText.text = "16";

                    if (GM.Cat_DB[3].AMOUNT == 0)
                    {
                        GM.Cat_DB[3].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 32)
                {
                    body1.spriteName = "cat5";
                    body2.spriteName = "cat5_1";
                    numberText.text = "32";

                    if (GM.Cat_DB[4].AMOUNT == 0)
                    {
                        GM.Cat_DB[4].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 64)
                {
                    body1.spriteName = "cat6";
                    body2.spriteName = "cat6_1";
                    numberText.text = "64";

                    if (GM.Cat_DB[5].AMOUNT == 0)
                    {
                        GM.Cat_DB[5].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 128)
                {
                    body1.spriteName = "cat7";
                    body2.spriteName = "cat7_1";
                    numberText.text = "128";

                    if (GM.Cat_DB[6].AMOUNT == 0)
                    {
                        GM.Cat_DB[6].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 256)
                {
                    body1.spriteName = "cat8";
                    body2.spriteName = "cat8_1";
                    numberText.text = "256";

                    if (GM.Cat_DB[7].AMOUNT == 0)
                    {
                        GM.Cat_DB[7].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 512)
                {
                    body1.spriteName = "cat9";
                    body2.spriteName = "cat9_1";
                    numberText.text = "512";

                    if (GM.Cat_DB[8].AMOUNT == 0)
                    {
                        GM.Cat_DB[8].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 1024)
                {
                    body1.spriteName = "cat10";
                    body2.spriteName = "cat10_1";
                    numberText.text = "1024";

                    if (GM.Cat_DB[9].AMOUNT == 0)
                    {
                        GM.Cat_DB[9].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 2048)
                {
                    body1.spriteName = "cat11";
                    body2.spriteName = "cat11_1";
                    numberText.text = "2048";

                    if (GM.Cat_DB[10].AMOUNT == 0)
                    {
                        GM.Cat_DB[10].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 4096)
                {
                    body1.spriteName = "cat12";
                    body2.spriteName = "cat12_1";
                    numberText.text = "4096";

                    if (GM.Cat_DB[11].AMOUNT == 0)
                    {
                        GM.Cat_DB[11].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 8192)
                {
                    body1.spriteName = "cat13";
                    body2.spriteName = "cat13_1";
                    numberText.text = "8192";

                    if (GM.Cat_DB[12].AMOUNT == 0)
                    {
                        GM.Cat_DB[12].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 16384)
                {
                    body1.spriteName = "cat14";
                    body2.spriteName = "cat14_1";
                    numberText.text = "16384";

                    if (GM.Cat_DB[13].AMOUNT == 0)
                    {
                        GM.Cat_DB[13].AMOUNT = 1;
                    }
                }
                BgMove.newAnimalChk = true;
            }
            else if (GM.AnimalChangeChk == 1)
            {
                if (blockNumber == 4)
                {
                    body1.spriteName = "dog2";
                    body2.spriteName = "dog2_1";
                    numberText.text = "4";

                    if (GM.Cat_DB[15].AMOUNT == 0)
                    {
                        GM.Cat_DB[15].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 8)
                {
                    body1.spriteName = "dog3";
                    body2.spriteName = "dog3_1";
                    numberText.text = "8";

                    if (GM.Cat_DB[16].AMOUNT == 0)
                    {
                        GM.Cat_DB[16].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 16)
                {
                    body1.spriteName = "dog4";
                    body2.spriteName = "dog4_1";
                    numberText.text = "16";

                    if (GM.Cat_DB[17].AMOUNT == 0)
                    {
                        GM.Cat_DB[17].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 32)
                {
                    body1.spriteName = "dog5";
                    body2.spriteName = "dog5_1";
                    numberText.text = "32";

                    if (GM.Cat_DB[18].AMOUNT == 0)
                    {
                        GM.Cat_DB[18].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 64)
                {
                    body1.spriteName = "dog6";
                    body2.spriteName = "dog6_1";
                    numberText.text = "64";

                    if (GM.Cat_DB[19].AMOUNT == 0)
                    {
                        GM.Cat_DB[19].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 128)
                {
                    body1.spriteName = "dog7";
                    body2.spriteName = "dog7_1";
                    numberText.text = "128";

                    if (GM.Cat_DB[20].AMOUNT == 0)
                    {
                        GM.Cat_DB[20].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 256)
                {
                    body1.spriteName = "dog8";
                    body2.spriteName = "dog8_1";
                    numberText.text = "256";

                    if (GM.Cat_DB[21].AMOUNT == 0)
                    {
                        GM.Cat_DB[21].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 512)
                {
                    body1.spriteName = "dog9";
                    body2.spriteName = "dog9_1";
                    numberText.text = "512";

                    if (GM.Cat_DB[22].AMOUNT == 0)
                    {
                        GM.Cat_DB[22].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 1024)
                {
                    body1.spriteName = "dog10";
                    body2.spriteName = "dog10_1";
                    numberText.text = "1024";

                    if (GM.Cat_DB[23].AMOUNT == 0)
                    {
                        GM.Cat_DB[23].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 2048)
                {
                    body1.spriteName = "dog11";
                    body2.spriteName = "dog11_1";
                    numberText.text = "2048";

                    if (GM.Cat_DB[24].AMOUNT == 0)
                    {
                        GM.Cat_DB[24].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 4096)
                {
                    body1.spriteName = "dog12";
                    body2.spriteName = "dog12_1";
                    numberText.text = "4096";

                    if (GM.Cat_DB[25].AMOUNT == 0)
                    {
                        GM.Cat_DB[25].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 8192)
                {
                    body1.spriteName = "dog13";
                    body2.spriteName = "dog13_1";
                    numberText.text = "8192";

                    if (GM.Cat_DB[26].AMOUNT == 0)
                    {
                        GM.Cat_DB[26].AMOUNT = 1;
                    }
                }
                else if (blockNumber == 16384)
                {
                    body1.spriteName = "dog14";
                    body2.spriteName = "dog14_1";
                    numberText.text = "16384";

                    if (GM.Cat_DB[27].AMOUNT == 0)
                    {
                        GM.Cat_DB[27].AMOUNT = 1;
                    }
                }
                BgMove.newAnimalChk = true;
            }
            body1.MakePixelPerfect();
            body2.MakePixelPerfect();

            // Signals to GamePlayMgr that an upgrade happened, for it to act on elsewhere.
            GamePlayMgr.upgradeChk = true;

            // Ends the pause that OnClick required, so further clicks do nothing until isPause is
            // set again.
            NumberBlockManegement.isPause = false;
        }
    }
}
