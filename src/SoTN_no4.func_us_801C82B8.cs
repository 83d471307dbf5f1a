/*
 * Runs one frame of a per-entity state machine. The entity pointer arrives in A0 and is kept in
 * S0, and the halfword at offset 0x2c is the step. Once the step is nonzero, PrepareStep may first
 * force a new step based on a flag word and a global byte. The step, if below 6, then indexes a
 * table of 32-bit code addresses at 0x801C0A30, and the address loaded from it picks a local
 * handler. Handlers communicate only through CpuContext registers and entity memory: S0 or S1 as
 * the entity, and byte 0x7c as a per-step countdown.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801C82B8(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the memory object is not a PSMemory.
        var r = (PSMemory)m;
        // Reserves a 0x28-byte frame. S0–S3 and RA go to offsets 0x10–0x20, the same offsets the
        // fall-through restore reads back, and S0 is saved before A0 overwrites it.
        c.SP = c.SP - 0x28u;
        r.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 0x20u, c.RA);
        r.WriteU32(c.SP + 0x1cu, c.S3);
        r.WriteU32(c.SP + 0x18u, c.S2);
        r.WriteU32(c.SP + 0x14u, c.S1);
        // S1 is set before the pre-pass because PrepareStep uses it as the companion entity at
        // S0+0xbc. Step 0 skips the pre-pass, so initialisation always runs unchanged.
        c.V0 = r.ReadU16(c.S0 + 0x2cu);
        c.S1 = c.S0 + 0xbcu;
        if (c.V0 != 0u) {
            PrepareStep();
        }
        // Re-read because PrepareStep's calls may have changed the step.
        c.V1 = r.ReadU16(c.S0 + 0x2cu);
        // Unsigned compare: a step of 6 or more skips every handler and only restores registers.
        // For example, step 7 does nothing this frame.
        bool inTable = c.V1 < 6u;
        // Entries are 4 bytes wide, so step 3 reads the address stored at 0x801C0A30 + 12 =
        // 0x801C0A3C.
        c.V0 = c.V1 << 2;
        if (inTable) {
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At + 0xa30u);
            // The loaded address is matched against the known handler addresses. Any other value
            // goes to Dispatcher.Call, and that path returns without running the restore sequence
            // below.
            switch (c.V0) {
                case 0x801C83E4u: StepInit(); break;
                case 0x801C8464u: StepWait(); break;
                case 0x801C8488u: StepFacePlayer(); break;
                case 0x801C84C4u: StepAnimate(); break;
                case 0x801C8550u: StepTurn(); break;
                case 0x801C8598u: StepBurst(); break;
                // These cases finish with ReturnFromLargeFrame, which reads RA, S1 and S0 from
                // offsets 0x38–0x40 and pops 0x48 bytes.
                case 0x801C8EF4u: Case801C8EF4(); ReturnFromLargeFrame(); return;
                case 0x801C8F10u: Case801C8F10(); ReturnFromLargeFrame(); return;
                case 0x801C8F6Cu: Case801C8F6C(); ReturnFromLargeFrame(); return;
                case 0x801C8FE0u: Case801C8FE0(); ReturnFromLargeFrame(); return;
                case 0x801C9084u: Case801C9084(); ReturnFromLargeFrame(); return;
                // These cases recompute hitbox-style fields through UpdateFrameData before
                // restoring S0–S4 and RA. The 0x801C9340 case below skips that update.
                case 0x801C91A8u: Case801C91A8(); UpdateFrameData(); ReturnFromFullFrame(); return;
                case 0x801C91C4u: Case801C91C4(); UpdateFrameData(); ReturnFromFullFrame(); return;
                case 0x801C9204u: Case801C9204(); UpdateFrameData(); ReturnFromFullFrame(); return;
                case 0x801C92ACu: Case801C92AC(); UpdateFrameData(); ReturnFromFullFrame(); return;
                case 0x801C9340u: Case801C9340(); ReturnFromFullFrame(); return;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Mirrors the saves made at entry, in reverse, then releases the 0x28-byte frame.
        c.RA = r.ReadU32(c.SP + 0x20u);
        c.S3 = r.ReadU32(c.SP + 0x1cu);
        c.S2 = r.ReadU32(c.SP + 0x18u);
        c.S1 = r.ReadU32(c.SP + 0x14u);
        c.S0 = r.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
        return;

        // Copies position only while word 0x90 is zero, then applies two step overrides driven by
        // the global byte at 0x80040000 - 0x4153 = 0x8003BEAD.
        void PrepareStep() {
            c.V0 = r.ReadU32(c.S0 + 0x90u);
            // Halfwords 0x40/0x42 are copied to 0xfc/0xfe only while word 0x90 is zero.
            if (c.V0 == 0u) {
                c.V0 = r.ReadU16(c.S0 + 0x40u);
                c.V1 = r.ReadU16(c.S0 + 0x42u);
                r.WriteU16(c.S0 + 0xfcu, (ushort)c.V0);
                r.WriteU16(c.S0 + 0xfeu, (ushort)c.V1);
            }
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            // hasStep is taken before V0 is reused for the "< 5" test. A zero step returns with
            // only the copy above done.
            bool hasStep = c.V0 != 0u;
            c.V0 = c.V0 < 5u ? 1u : 0u;
            if (!hasStep) {
                return;
            }
            // For steps 1–4, the entity keeps its step only when bit 0x100 of word 0x34 is clear
            // and the global byte is below 3. For example, a global byte of 3 with the flag clear
            // leaves keep false, so the companion is destroyed and step 5 is set.
            if (c.V0 != 0u) {
                c.V0 = r.ReadU32(c.S0 + 0x34u);
                c.V0 = c.V0 & 0x100u;
                bool keep = false;
                if (c.V0 == 0u) {
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU8(c.V0 - 0x4153u);
                    c.V0 = c.V0 < 3u ? 1u : 0u;
                    keep = c.V0 != 0u;
                }
                if (!keep) {
                    c.A0 = c.S1;
                    c.RA = 0x801C8350u;
                    DestroyEntity_no4(c, m);
                    c.A0 = 5u;
                    c.RA = 0x801C8358u;
                    SetStep_no4(c, m);
                    c.V0 = 0x40u;
                    // Entering step 5 arms byte 0x7c with 0x40, clears halfword 0x3c and sets byte
                    // 0x6c to 0x7f. StepBurst later counts down both bytes.
                    r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
                    c.V0 = 8u;
                    r.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                    c.V0 = 0x7fu;
                    r.WriteU16(c.S0 + 0x3cu, 0);
                    r.WriteU8(c.S0 + 0x6cu, (byte)c.V0);
                }
            }
            // The step is read again because the calls above may have changed it, so the "< 4"
            // test sees the current value.
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            hasStep = c.V0 != 0u;
            c.V0 = c.V0 < 4u ? 1u : 0u;
            // Steps 1–3 switch to step 4 once the global byte reaches 2. Halfword 0x56 is then set
            // to 31 and timer byte 0x7c is cleared.
            if (hasStep && c.V0 != 0u) {
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU8(c.V0 - 0x4153u);
                c.V0 = c.V0 < 2u ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = 4u;
                    c.RA = 0x801C83ACu;
                    SetStep_no4(c, m);
                    c.V0 = 31u;
                    r.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                    r.WriteU8(c.S0 + 0x7cu, 0);
                }
            }
        }

        // A global byte of 3 or more destroys this entity instead of initialising it.
        void StepInit() {
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU8(c.V0 - 0x4153u);
            c.V0 = c.V0 < 3u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801C8404u;
                DestroyEntity_no4(c, m);
                return;
            }
            // Initialises from the descriptor at 0x80180C88.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xc88u;
            c.RA = 0x801C841Cu;
            InitializeEntity_no4(c, m);
            // A0 = 59 and A1 = S1 are loaded early. The stores in between use only V0 and V1, so
            // both still hold these arguments when CreateEntityFromCurrentEntity_no4 fills the
            // companion slot at S0+0xbc.
            c.A0 = 59u;
            c.A1 = c.S1;
            c.V0 = 0xb0u;
            r.WriteU8(c.S0 + 0x80u, (byte)c.V0);
            c.V0 = 0x40u;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
            c.V0 = r.ReadU16(c.S0 + 0x16u);
            c.V1 = 4u;
            r.WriteU16(c.S0 + 0x12u, (ushort)c.V1);
            // Halfword 0x16 is raised by 2, and 0x12 is set to 4.
            c.V0 = c.V0 + 2u;
            r.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            c.RA = 0x801C844Cu;
            CreateEntityFromCurrentEntity_no4(c, m);
            c.V0 = r.ReadU16(c.S0 + 0x30u);
            c.V1 = 5u;
            r.WriteU16(c.S0 + 0x56u, (ushort)c.V1);
            // Only the low byte of (halfword 0x30 << 3) is stored. For example, 0x30 = 5 gives a
            // timer of 40, while 0x30 = 40 gives 320, stored as 64.
            c.V0 = c.V0 << 3;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
        }

        // While timer byte 0x7c is nonzero it is decremented. At zero the timer is set to 1 and
        // the step is advanced by one directly in memory, without SetStep_no4.
        void StepWait() {
            c.V0 = r.ReadU8(c.S0 + 0x7cu);
            c.V1 = 1u;
            if (c.V0 != 0u) {
                CountDownTimer();
                return;
            }
            c.V0 = r.ReadU16(c.S0 + 0x2cu);
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            r.WriteU16(c.S0 + 0x2cu, (ushort)c.V0);
        }

        void StepFacePlayer() {
            c.RA = 0x801C8490u;
            // Facing at 0x14 is the inverse of bit 0 of GetSideToPlayer_no4's result, refreshed
            // every frame of this step.
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = r.ReadU8(c.S0 + 0x7cu);
            c.V0 = c.V0 ^ 1u;
            r.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.V1 = c.V1 - 1u;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V1);
            // The mask compares the byte that was just stored. A timer read as 0 becomes
            // 0xFFFFFFFF, masks to 0xFF and is not zero, so it runs another 255 frames.
            c.V1 = c.V1 & 0xffu;
            if (c.V1 != 0u) {
                return;
            }
            c.A0 = 3u;
            c.RA = 0x801C84BCu;
            SetStep_no4(c, m);
        }

        // Animates with the table at 0x8018186C. The V0 it returns survives the following loads
        // because those use only V1.
        void StepAnimate() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x186cu;
            c.A1 = c.S0;
            c.RA = 0x801C84D4u;
            AnimateEntity_no4(c, m);
            // The word at 0x80040000 - 0x37f8 = 0x8003C808 is used as a pointer. Halfwords at
            // +0xeb6 and +0xeb8 from it are copied into the companion's 0x40/0x42 every frame.
            c.V1 = 0x80040000u;
            c.V1 = r.ReadU32(c.V1 - 0x37f8u);
            c.V1 = r.ReadU16(c.V1 + 0xeb6u);
            r.WriteU16(c.S1 + 0x40u, (ushort)c.V1);
            c.V1 = 0x80040000u;
            c.V1 = r.ReadU32(c.V1 - 0x37f8u);
            c.V1 = r.ReadU16(c.V1 + 0xeb8u);
            r.WriteU16(c.S1 + 0x42u, (ushort)c.V1);
            c.V1 = c.V0;
            // A zero low byte from AnimateEntity_no4 moves to step 2 with timer 1. Otherwise bit
            // 0x80 set, together with a sign-extended 0x56 of 45, plays sound 0x60b.
            bool animating = (c.V1 & 0xffu) != 0u;
            c.V0 = c.V1 & 0x80u;
            if (!animating) {
                c.A0 = 2u;
                c.RA = 0x801C851Cu;
                SetStep_no4(c, m);
                c.V0 = 1u;
                r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
                return;
            }
            if (c.V0 == 0u) {
                c.V0 = 45u;
                return;
            }
            c.V0 = 45u;
            c.V1 = (uint)(short)r.ReadU16(c.S0 + 0x56u);
            if (c.V1 != c.V0) {
                return;
            }
            c.A0 = 0x60bu;
            c.RA = 0x801C8548u;
            PlaySfxPositional_no4(c, m);
        }

        // When the timer reaches zero, facing bit 0x14 is flipped and the timer is reloaded with
        // (rand & 7) + 4, i.e. 4 to 11 frames.
        void StepTurn() {
            c.V0 = r.ReadU8(c.S0 + 0x7cu);
            if (c.V0 != 0u) {
                CountDownTimer();
                return;
            }
            c.V0 = r.ReadU16(c.S0 + 0x14u);
            c.V0 = c.V0 ^ 1u;
            r.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.RA = 0x801C8588u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 4u;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
        }

        // The byte store wraps 0 to 255, but both callers only call this with a nonzero timer.
        void CountDownTimer() {
            c.V0 = r.ReadU8(c.S0 + 0x7cu);
            c.V0 = c.V0 - 1u;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
        }

        // Animates with the table at 0x8018185C.
        void StepBurst() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x185cu;
            c.A1 = c.S0;
            c.RA = 0x801C85A8u;
            AnimateEntity_no4(c, m);
            // Byte 0x6c drops by 2 per frame, except that a value of 1 becomes 0 through the first
            // store and stays there. For example, 0x7f gives 0x7d, and so on down to 1 and then 0,
            // so it never wraps.
            c.V0 = r.ReadU8(c.S0 + 0x6cu);
            if (c.V0 != 0u) {
                c.V1 = r.ReadU8(c.S0 + 0x6cu);
                c.V0 = c.V1 - 1u;
                r.WriteU8(c.S0 + 0x6cu, (byte)c.V0);
                c.V0 = r.ReadU8(c.S0 + 0x6cu);
                bool stillFading = c.V0 != 0u;
                c.V0 = c.V1 - 2u;
                if (stillFading) {
                    r.WriteU8(c.S0 + 0x6cu, (byte)c.V0);
                }
            }
            // Timer byte 0x7c is decremented. At zero the entity is destroyed, but the spawn loop
            // below still runs this frame.
            c.V0 = r.ReadU8(c.S0 + 0x7cu);
            c.V0 = c.V0 - 1u;
            r.WriteU8(c.S0 + 0x7cu, (byte)c.V0);
            c.V0 = c.V0 & 0xffu;
            bool expired = c.V0 == 0u;
            c.S2 = 0u;
            if (expired) {
                c.A0 = c.S0;
                c.RA = 0x801C8600u;
                DestroyEntity_no4(c, m);
            }
            // S3 = 0x80080000 - 0x27a8 = 0x8007D858, passed as A0 to the 0x801CE278 call along
            // with S3 + 0x1780.
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x27a8u;
            c.A0 = c.S2 & 0xffu;
            // Checks 16 indices (S2 = 0..15). An index fires when the current timer equals its
            // byte at 0x80181804 + index.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = r.ReadU8(c.S0 + 0x7cu);
                c.At = 0x80180000u;
                c.At = c.At + c.A0;
                c.V0 = r.ReadU8(c.At + 0x1804u);
                bool due = c.V1 == c.V0;
                c.V0 = 14u;
                if (due) {
                    bool playSfx;
                    // Index 14 always plays sound 0x771. Other indices play 0x653 only when even,
                    // and odd ones spawn silently. A0 is reset to S3 either way before the call.
                    if (c.A0 != c.V0) {
                        c.V0 = c.S2 & 1u;
                        c.A0 = c.S3;
                        playSfx = c.V0 == 0u;
                        if (playSfx) {
                            c.A0 = 0x653u;
                        }
                    } else {
                        c.V0 = c.S2 & 1u;
                        c.A0 = 0x771u;
                        playSfx = true;
                    }
                    if (playSfx) {
                        c.RA = 0x801C864Cu;
                        PlaySfxPositional_no4(c, m);
                        c.A0 = c.S3;
                    }
                    c.A1 = c.S3 + 0x1780u;
                    c.RA = 0x801C8658u;
                    // The call returns an entity pointer in V0, or zero, in which case nothing is
                    // spawned for that index.
                    Dispatcher.Call(c, m, 0x801CE278u);
                    c.S1 = c.V0;
                    c.A0 = 2u;
                    if (c.S1 != 0u) {
                        c.A1 = c.S1;
                        c.RA = 0x801C866Cu;
                        CreateEntityFromCurrentEntity_no4(c, m);
                        c.V0 = 2u;
                        c.A0 = c.S2 & 0xffu;
                        // The spawned entity gets 0x30 = 2 and 0x24 = this entity's 0x24 - 1. Its
                        // position halfwords 2 and 6 are offset by the pair at 0x80181814 +
                        // index*4, so index 3 reads 0x80181820/0x80181822.
                        r.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
                        c.V0 = r.ReadU16(c.S0 + 0x24u);
                        c.A0 = c.A0 << 2;
                        c.V0 = c.V0 - 1u;
                        r.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
                        c.V0 = r.ReadU16(c.S1 + 2u);
                        c.At = 0x80180000u;
                        c.At = c.At + c.A0;
                        c.V1 = r.ReadU16(c.At + 0x1814u);
                        c.V0 = c.V0 + c.V1;
                        r.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        c.V0 = r.ReadU16(c.S1 + 6u);
                        c.At = 0x80180000u;
                        c.At = c.At + c.A0;
                        c.V1 = r.ReadU16(c.At + 0x1816u);
                        c.V0 = c.V0 + c.V1;
                        r.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    }
                }
                // The counter is compared as a byte, so the loop ends after index 15.
                c.S2 = c.S2 + 1u;
                c.V0 = c.S2 & 0xffu;
                c.V0 = c.V0 < 16u ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S2 & 0xffu;
            }
            c.A0 = c.S2 & 0xffu;
        }

        // Uses S1 as the entity. Initialises from the descriptor at 0x80180C58 and sets halfword
        // 0x56 to 31.
        void Case801C8EF4() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xc58u;
            c.RA = 0x801C8F04u;
            InitializeEntity_no4(c, m);
            c.V0 = 31u;
            r.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
        }

        // Advances S1's step only when the sign-extended X distance is below 96, the Y distance
        // below 112, and bit 1 of GetSideToPlayer_no4 is clear.
        void Case801C8F10() {
            c.RA = 0x801C8F18u;
            GetDistanceToPlayerX_no4(c, m);
            c.S0 = c.V0;
            c.RA = 0x801C8F20u;
            GetDistanceToPlayerY_no4(c, m);
            // Shifting left 16 and arithmetically right 16 sign-extends the halfword, so 0xFFA0
            // becomes -96 and passes the "< 96" test.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (int)c.S0 < 96 ? 1u : 0u;
            c.V0 = c.V0 << 16;
            if (c.S0 == 0u) {
                return;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 112 ? 1u : 0u;
            if (c.V0 == 0u) {
                return;
            }
            c.RA = 0x801C8F4Cu;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u) {
                return;
            }
            c.V0 = r.ReadU16(c.S1 + 0x2cu);
            c.V0 = c.V0 + 1u;
            r.WriteU16(c.S1 + 0x2cu, (ushort)c.V0);
        }

        // Runs only after AnimateEntity_no4 with the table at 0x8018190C returns zero.
        void Case801C8F6C() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x190cu;
            c.A1 = c.S1;
            c.RA = 0x801C8F7Cu;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0u) {
                return;
            }
            c.RA = 0x801C8F8Cu;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            r.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.V1 = r.ReadU16(c.S1 + 0x14u);
            // Velocity word 0x0c is set to 0xe000, and word 8 to +0x4000 or -0x4000 (0xffffc000)
            // according to the facing just computed.
            c.V0 = 0xe000u;
            r.WriteU32(c.S1 + 0x0cu, c.V0);
            c.V0 = c.V1 != 0u ? 0x4000u : 0xffffc000u;
            r.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 0x801C8FBCu;
            // Halfword 0x50 becomes (random & 3) * 3, computed as x*2 + x, giving 0, 3, 6 or 9.
            // For example, 2 gives 6.
            Random_no4(c, m);
            c.V0 = c.V0 & 3u;
            c.V1 = c.V0 << 1;
            c.A0 = r.ReadU16(c.S1 + 0x2cu);
            c.V1 = c.V1 + c.V0;
            r.WriteU16(c.S1 + 0x50u, (ushort)c.V1);
            r.WriteU16(c.S1 + 0x52u, 0);
            c.A0 = c.A0 + 1u;
            r.WriteU16(c.S1 + 0x2cu, (ushort)c.A0);
        }

        // S0 becomes a "land" flag. It is set either by the collision result or by a Y distance to
        // the player below 32.
        void Case801C8FE0() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x18f0u;
            c.A1 = c.S1;
            c.RA = 0x801C8FF0u;
            AnimateEntity_no4(c, m);
            c.S0 = 0u;
            c.RA = 0x801C8FF8u;
            MoveEntity_no4(c, m);
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.A1 = (uint)(short)r.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)r.ReadU16(c.S1 + 2u);
            // Calls through the pointer stored at 0x80040000 - 0x3844 = 0x8003C7BC with X, Y +
            // 0x20, the stack buffer at SP+0x10 and zero. The first word of that buffer is then
            // tested against mask 9.
            c.V0 = 0x80040000u;
            c.V0 = r.ReadU32(c.V0 - 0x3844u);
            c.A1 = c.A1 + 0x20u;
            c.RA = 0x801C901Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 9u;
            if (c.V0 != 0u) {
                r.WriteU32(c.S1 + 0x0cu, 0u);
                c.S0 = 1u;
            }
            c.RA = 0x801C9040u;
            GetDistanceToPlayerY_no4(c, m);
            c.V0 = (int)c.V0 < 32 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.S0 = 1u;
            }
            if (c.S0 == 0u) {
                return;
            }
            // On landing, word 8 is set to +0x10000 or -0x10000 by facing, word 0x7c to 0x800, and
            // the step is written as 4 directly.
            c.V0 = r.ReadU16(c.S1 + 0x14u);
            c.V0 = c.V0 != 0u ? 0x10000u : 0xffff0000u;
            r.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 0x800u;
            r.WriteU32(c.S1 + 0x7cu, c.V0);
            c.V0 = 4u;
            r.WriteU16(c.S1 + 0x2cu, (ushort)c.V0);
        }

        // Shares the animation table at 0x801818F0 with the previous handler, then applies S1's
        // velocities through MoveEntity_no4.
        void Case801C9084() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x18f0u;
            c.A1 = c.S1;
            c.RA = 0x801C9094u;
            AnimateEntity_no4(c, m);
            c.RA = 0x801C909Cu;
            MoveEntity_no4(c, m);
            // Adding 0x10000 and comparing unsigned against 0x20000 flips the sign of the step at
            // 0x7c whenever velocity 0x0c lies outside -0x10000..0x10000. For example, 0x10001
            // gives 0x20001 and flips.
            c.V0 = r.ReadU32(c.S1 + 0x0cu);
            c.V1 = 0x10000u;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x20000u;
            c.V1 = c.V1 < c.V0 ? 1u : 0u;
            if (c.V1 != 0u) {
                c.V0 = r.ReadU32(c.S1 + 0x7cu);
                c.V0 = 0u - c.V0;
                r.WriteU32(c.S1 + 0x7cu, c.V0);
            }
            c.V0 = r.ReadU32(c.S1 + 0x0cu);
            c.V1 = r.ReadU32(c.S1 + 0x7cu);
            c.A1 = (uint)(short)r.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)r.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + c.V1;
            r.WriteU32(c.S1 + 0x0cu, c.V0);
            // Only a positive velocity probes collision, at Y + 4. Flag bits 9 in the result zero
            // the velocity.
            if ((int)c.V0 > 0) {
                c.A1 = c.A1 + 4u;
                c.A2 = c.SP + 0x10u;
                c.V0 = 0x80040000u;
                c.V0 = r.ReadU32(c.V0 - 0x3844u);
                c.A3 = 0u;
                c.RA = 0x801C9100u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = r.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 9u;
                if (c.V0 != 0u) {
                    r.WriteU32(c.S1 + 0x0cu, 0u);
                }
            }
        }

        // Restores RA, S1 and S0 from offsets 0x40, 0x3c and 0x38, then pops 0x48 bytes.
        void ReturnFromLargeFrame() {
            c.RA = r.ReadU32(c.SP + 0x40u);
            c.S1 = r.ReadU32(c.SP + 0x3cu);
            c.S0 = r.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x48u;
        }

        // Uses S2 as the entity. Initialises from the descriptor at 0x80180CE8 and sets facing to
        // bit 0 of S0.
        void Case801C91A8() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xce8u;
            c.RA = 0x801C91B8u;
            InitializeEntity_no4(c, m);
            c.V0 = c.S0 & 1u;
            r.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
        }

        // Once the animation at 0x80181974 finishes, there is a 1-in-4 chance (rand & 3 == 0) of
        // moving to step 2 with word 0x7c set to 0x100 as a frame countdown.
        void Case801C91C4() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1974u;
            c.A1 = c.S2;
            c.RA = 0x801C91D4u;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0u) {
                return;
            }
            c.RA = 0x801C91E4u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                return;
            }
            c.A0 = 2u;
            c.RA = 0x801C91F8u;
            SetStep_no4(c, m);
            c.V0 = 0x100u;
            r.WriteU32(c.S2 + 0x7cu, c.V0);
        }

        void Case801C9204() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1980u;
            c.A1 = c.S2;
            c.RA = 0x801C9214u;
            AnimateEntity_no4(c, m);
            c.V0 = c.V0 & 0x80u;
            // On animation frames flagged 0x80 with pose 0x50 equal to 3 or 7, horizontal speed is
            // set to 0x18000 or 0xFFFE8000 (-0x18000) by facing.
            bool frameDone = c.V0 != 0u;
            c.V0 = 3u;
            if (frameDone) {
                c.V1 = r.ReadU16(c.S2 + 0x50u);
                bool firstPose = c.V1 == c.V0;
                c.V0 = 7u;
                if (firstPose || c.V1 == c.V0) {
                    c.V0 = r.ReadU16(c.S2 + 0x14u);
                    c.V0 = c.V0 != 0u ? 0x10000u : 0xfffe0000u;
                    c.V0 = c.V0 | 0x8000u;
                    r.WriteU32(c.S2 + 8u, c.V0);
                }
            }
            // Nonzero speed shrinks by 0x400 per frame toward zero. 0x18000 is exactly 0x60 steps,
            // so it reaches zero in 96 frames.
            c.V1 = r.ReadU32(c.S2 + 8u);
            if (c.V1 != 0u) {
                c.V0 = r.ReadU16(c.S2 + 0x14u);
                c.V0 = c.V0 != 0u ? c.V1 - 0x400u : c.V1 + 0x400u;
                r.WriteU32(c.S2 + 8u, c.V0);
            }
            c.RA = 0x801C9284u;
            MoveEntity_no4(c, m);
            // Counts word 0x7c down. At zero, speed is cleared and step 3 is set.
            c.V0 = r.ReadU32(c.S2 + 0x7cu);
            c.V0 = c.V0 - 1u;
            r.WriteU32(c.S2 + 0x7cu, c.V0);
            if (c.V0 != 0u) {
                return;
            }
            r.WriteU32(c.S2 + 8u, 0u);
            c.A0 = 3u;
            c.RA = 0x801C92A4u;
            SetStep_no4(c, m);
        }

        void Case801C92AC() {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1994u;
            c.A1 = c.S2;
            c.RA = 0x801C92BCu;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0u) {
                return;
            }
            // Word 0x80 counts completed cycles. An odd old value picks step 1. An even one picks
            // step 2 with a 0x100-frame timer, so 0 gives step 2 and 1 gives step 1.
            c.V0 = r.ReadU32(c.S2 + 0x80u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            r.WriteU32(c.S2 + 0x80u, c.V1);
            if (c.V0 != 0u) {
                c.A0 = 1u;
            } else {
                c.V0 = 0x100u;
                r.WriteU32(c.S2 + 0x7cu, c.V0);
                c.A0 = 2u;
            }
            c.RA = 0x801C92F8u;
            SetStep_no4(c, m);
            // After the step change, facing is flipped, 0x56 is set to 1, and X is moved 8 units
            // toward the new facing.
            c.V0 = r.ReadU16(c.S2 + 0x14u);
            c.V0 = c.V0 ^ 1u;
            r.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
            c.V1 = r.ReadU16(c.S2 + 0x14u);
            c.V0 = 1u;
            r.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S2 + 2u);
            c.V0 = c.V1 != 0u ? c.V0 + 8u : c.V0 - 8u;
            r.WriteU16(c.S2 + 2u, (ushort)c.V0);
        }

        // Plays sound 0x655, then spawns up to five entities (type 0x5a). It stops early when the
        // 0x801CE278 call returns zero, and afterwards destroys the S2 entity.
        void Case801C9340() {
            c.A0 = 0x655u;
            c.RA = 0x801C9348u;
            PlaySfxPositional_no4(c, m);
            // S1 walks pairs of halfwords from 0x801819A0, 4 bytes per spawn. The X offset is
            // added or subtracted by facing, and the Y offset is always added.
            c.S1 = 0x80180000u;
            c.S1 = c.S1 + 0x19a0u;
            c.S3 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 0x27a8u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780u;
                c.RA = 0x801C9368u;
                Dispatcher.Call(c, m, 0x801CE278u);
                c.S0 = c.V0;
                c.A0 = 0x5au;
                if (c.S0 == 0u) {
                    break;
                }
                c.A1 = c.S0;
                c.RA = 0x801C937Cu;
                CreateEntityFromCurrentEntity_no4(c, m);
                c.V0 = r.ReadU16(c.S2 + 0x14u);
                bool facingRight = c.V0 != 0u;
                c.V0 = r.ReadU16(c.S0 + 2u);
                c.V1 = r.ReadU16(c.S1);
                c.S1 = c.S1 + 2u;
                c.V0 = facingRight ? c.V0 + c.V1 : c.V0 - c.V1;
                r.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S1);
                c.S1 = c.S1 + 2u;
                c.V1 = r.ReadU16(c.S0 + 6u);
                c.S3 = c.S3 + 1u;
                c.V1 = c.V1 + c.V0;
                c.V0 = (int)c.S3 < 5 ? 1u : 0u;
                r.WriteU16(c.S0 + 6u, (ushort)c.V1);
                if (c.V0 == 0u) {
                    break;
                }
            }
            c.A0 = c.S2;
            c.RA = 0x801C93DCu;
            DestroyEntity_no4(c, m);
        }

        // Halfword 0x56 picks the values for 0x46 and 0x10. 9 gives 6 and 0xfff6 (-10). 10–12 give
        // 16 and 4, since the unsigned test S0 - 10 < 3 holds only there; 11 - 10 = 1 passes,
        // while 5 - 10 wraps and fails. Any other value gives 20 and 0.
        void UpdateFrameData() {
            c.S0 = r.ReadU16(c.S2 + 0x56u);
            c.V0 = 9u;
            c.V1 = c.S0 & 0xffffu;
            bool ninthFrame = c.V1 == c.V0;
            c.V0 = 6u;
            if (ninthFrame) {
                r.WriteU8(c.S2 + 0x46u, (byte)c.V0);
                c.V0 = 0xfffffff6u;
                r.WriteU16(c.S2 + 0x10u, (ushort)c.V0);
            } else {
                c.V0 = 20u;
                r.WriteU8(c.S2 + 0x46u, (byte)c.V0);
                c.V0 = c.S0 - 10u;
                c.V0 = c.V0 < 3u ? 1u : 0u;
                r.WriteU16(c.S2 + 0x10u, 0);
                if (c.V0 != 0u) {
                    c.V0 = 16u;
                    r.WriteU8(c.S2 + 0x46u, (byte)c.V0);
                    c.V0 = 4u;
                    r.WriteU16(c.S2 + 0x10u, (ushort)c.V0);
                }
            }
            // These two fields are written the same way for every value of 0x56.
            c.V0 = 2u;
            r.WriteU16(c.S2 + 0x12u, (ushort)c.V0);
            c.V0 = 8u;
            r.WriteU8(c.S2 + 0x47u, (byte)c.V0);
        }

        // Restores RA and S0–S4 from offsets 0x10–0x24, then pops 0x28 bytes.
        void ReturnFromFullFrame() {
            c.RA = r.ReadU32(c.SP + 0x24u);
            c.S4 = r.ReadU32(c.SP + 0x20u);
            c.S3 = r.ReadU32(c.SP + 0x1cu);
            c.S2 = r.ReadU32(c.SP + 0x18u);
            c.S1 = r.ReadU32(c.SP + 0x14u);
            c.S0 = r.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
        }
    }
}
