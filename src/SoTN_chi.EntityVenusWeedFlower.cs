/*
 * Runs one update of an entity whose state lives at fixed offsets from the record address passed
 * in A0. Two flag checks at the top may play sounds and force a step change. The halfword at +44
 * then picks a step through a table of code addresses in emulated memory, and two of the steps use
 * the halfword at +46 the same way as a sub-step. The steps drive the shared animation, step,
 * sound and allocation helpers, and they write into the records 188 bytes before and after this
 * one. Paths that reach the final label restore the saved registers and stack pointer.
 */
using System.Runtime.CompilerServices;
using System.Buffers.Binary;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// Works only through CpuContext registers and emulated memory. S0-S6 and RA are spilled to a
    /// 48-byte frame because this method reuses them and the caller expects them back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityVenusWeedFlower(CpuContext c, IMemory m)
    {
        // The cast requires the memory object to be a PSMemory; any other IMemory throws
        // InvalidCastException here.
        var mem = (PSMemory)m;
        // Frame layout: RA at +44, S6 down to S3 at +40..+28, S2 at +24, S1 at +20 and S0 at +16.
        // The epilogue reads the same slots back, so the two lists must change together.
        c.SP = c.SP - 48u;
        mem.WriteU32(c.SP + 24u, c.S2);
        // S2 keeps the record address for the whole method, since A0 is overwritten before every
        // helper call.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 44u, c.RA);
        mem.WriteU32(c.SP + 40u, c.S6);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Either of the low two bits of byte +72 plays sound 1807 and writes 64 at 46 bytes before
        // the record. With the 188-byte stride the loops below use, the offsets -46, -144, -142,
        // -136 and -43 land on offsets 142, 44, 46, 52 and 145 of the preceding record.
        c.V0 = mem.ReadU8(c.S2 + 72u);
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0u) {
            c.A0 = 1807u;
            c.RA = 2149236920u;
            PlaySfxPositional_chi(c, m);
            c.V0 = 64u;
            mem.WriteU16(c.S2 - 46u, (ushort)c.V0);
        }
        // Bit 0x100 of the flag word at +52 plays sound 1808 and requests step 8, but only while
        // the step at +44 is still below 8.
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 1808u;
                c.RA = 2149236976u;
                PlaySfxPositional_chi(c, m);
                c.A0 = 8u;
                c.RA = 2149236984u;
                SetStep_chi(c, m);
            }
        }
        // Steps 0-8 index a table of code addresses, four bytes per step. A step of 9 or more
        // matches nothing and goes straight to the epilogue.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 19644u);
            uint target = c.V0;
            // Each known address maps to a label in this method. An unknown one is passed to
            // Dispatcher.Call and the method returns right after.
            switch (target) {
                case 2149237028u: goto L_801AC124;
                case 2149237108u: goto L_801AC174;
                case 2149237184u: goto L_801AC1C0;
                case 2149237232u: goto L_801AC1F0;
                case 2149237392u: goto L_801AC290;
                case 2149237844u: goto L_801AC454;
                case 2149238416u: goto L_801AC690;
                case 2149238532u: goto L_801AC704;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Initialisation: InitializeEntity_chi gets a data address 1804 past 2149056512. Then +16
        // becomes 6, +18 becomes 0xFFF0 (-16 as a signed halfword), bytes +70 and +71 become 14
        // and +86 becomes 1. The halfwords +26, +28 and +60 are cleared. Byte +25 is read after
        // the init call, so the bits that call left there are kept when 3 is ORed in.
        L_801AC124:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1804u;
            c.RA = 2149237044u;
            InitializeEntity_chi(c, m);
            c.V1 = mem.ReadU8(c.S2 + 25u);
            c.V0 = 6u;
            mem.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = 4294967280u;
            mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 14u;
            mem.WriteU8(c.S2 + 70u, (byte)c.V0);
            mem.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 28u, (ushort)0);
            mem.WriteU16(c.S2 + 26u, (ushort)0);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            c.V1 = c.V1 | 3u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V1);
            goto L_801AC704;
        // Each call adds 6 to +28 and copies the result to +26, and the case stays here while the
        // signed value is below 256. From the 0 written at initialisation, 42 calls reach 252 and
        // the 43rd reaches 258. That call clears byte +25, sets +60 to 3, plays sound 1641 and
        // requests step 2.
        L_801AC174:
            c.V0 = mem.ReadU16(c.S2 + 28u);
            c.V0 = c.V0 + 6u;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            mem.WriteU16(c.S2 + 28u, (ushort)c.V1);
            if (c.V0 != 0u) {
                mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
                goto L_801AC704;
            }
            mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
            c.A0 = 1641u;
            c.V0 = 3u;
            mem.WriteU8(c.S2 + 25u, (byte)0);
            mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.RA = 2149237168u;
            PlaySfxPositional_chi(c, m);
            c.A0 = 2u;
            c.RA = 2149237176u;
            SetStep_chi(c, m);
            goto L_801AC704;
        // While AnimateEntity_chi returns nonzero for the data at offset 6156, the case just
        // returns. A zero return writes 4 and 0 into the preceding record's +44 and +46 and
        // requests step 3.
        L_801AC1C0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6156u;
            c.A1 = c.S2;
            c.RA = 2149237200u;
            AnimateEntity_chi(c, m);
            if (c.V0 != 0u) {
                c.A0 = 3u;
                goto L_801AC704;
            }
            c.A0 = 3u;
            c.V0 = 4u;
            mem.WriteU16(c.S2 - 144u, (ushort)c.V0);
            mem.WriteU16(c.S2 - 142u, (ushort)0);
            c.RA = 2149237224u;
            SetStep_chi(c, m);
            goto L_801AC704;
        // On the first call the sub-step is still 0, so the counter at +140 is set to 1 and the
        // sub-step is bumped, which keeps this from repeating. The counter is decremented later in
        // the same call, so it reaches 0 at once unless something else has raised it. Only its low
        // 16 bits are tested.
        L_801AC1F0:
            c.V0 = mem.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u) {
                c.V1 = 1u;
            } else {
                c.V1 = 1u;
                c.V0 = mem.ReadU16(c.S2 + 46u);
                mem.WriteU16(c.S2 + 140u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6228u;
            c.A1 = c.S2;
            c.RA = 2149237280u;
            AnimateEntity_chi(c, m);
            // When the animation at offset 6228 ends, the facing halfword at +20 is refreshed from
            // bit 0 of GetSideToPlayer_chi.
            if (c.V0 == 0u) {
                c.RA = 2149237296u;
                GetSideToPlayer_chi(c, m);
                c.V0 = c.V0 & 1u;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 140u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L_801AC704;
            }
            // When the counter expires, the facing is refreshed again and byte +146 picks the next
            // step: 0 gives step 4, nonzero gives step 5. It is then flipped with XOR 1, so
            // starting from 0, successive expiries alternate 4, 5, 4.
            c.RA = 2149237340u;
            GetSideToPlayer_chi(c, m);
            c.V1 = mem.ReadU8(c.S2 + 146u);
            c.V0 = c.V0 & 1u;
            mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
            if (c.V1 == 0u) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                c.A0 = 5u;
            }
            c.RA = 2149237372u;
            SetStep_chi(c, m);
            c.V0 = mem.ReadU8(c.S2 + 146u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8(c.S2 + 146u, (byte)c.V0);
            goto L_801AC704;
        // This case reads its sub-step at +46 through a six-entry table. A sub-step of 6 or more
        // skips to the shared tail at L_801AC400.
        L_801AC290:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 19604u);
                target = c.V0;
                switch (target) {
                    case 2149237436u: goto L_801AC2BC;
                    case 2149237500u: goto L_801AC2FC;
                    case 2149237540u: goto L_801AC324;
                    case 2149237616u: goto L_801AC370;
                    case 2149237704u: goto L_801AC3C8;
                    case 2149237744u: goto L_801AC3F0;
                    case 2149237888u: goto L_801AC480;
                    case 2149237912u: goto L_801AC498;
                    case 2149237952u: goto L_801AC4C0;
                    case 2149238028u: goto L_801AC50C;
                    case 2149238392u: goto L_801AC678;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Sub-step 0 puts the preceding record at step 5, sub-step 0. It then walks the ten
            // following records, 188 bytes apart, giving each step 3 and sub-step 0; V1 starts at
            // +234, so V1-2 and V1 are offsets 44 and 46 of the next record. It then falls into
            // sub-step 1 in the same call.
            L_801AC2BC:
                c.S1 = 0u;
                c.A0 = 3u;
                c.V1 = c.S2 + 234u;
                c.V0 = 5u;
                mem.WriteU16(c.S2 - 144u, (ushort)c.V0);
                mem.WriteU16(c.S2 - 142u, (ushort)0);
                // Interrupts.Poll runs on every pass of each loop in this method.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S1 = c.S1 + 1u;
                    mem.WriteU16(c.V1 - 2u, (ushort)c.A0);
                    mem.WriteU16(c.V1, (ushort)0);
                    c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = c.V1 + 188u;
                }
                c.V1 = c.V1 + 188u;
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            // Sub-step 1 waits on the animation at offset 6180 and then sets sub-step 2. Both
            // outcomes go on to the shared tail.
            L_801AC2FC:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6180u;
                c.A1 = c.S2;
                c.RA = 2149237516u;
                AnimateEntity_chi(c, m);
                if (c.V0 != 0u) {
                    goto L_801AC400;
                }
                c.A0 = 2u;
                c.RA = 2149237532u;
                SetSubStep_chi(c, m);
                goto L_801AC400;
            // Sub-step 2 plays sound 1712 and asks AllocEntity_chi for a free record in the range
            // from 10152 below 2148007936 to 6016 past that. A zero result skips creation.
            // Otherwise the new record is built from this one with 45 in A0, gets this record's
            // address at +164 and copies its facing. The sub-step advances either way.
            L_801AC324:
                c.A0 = 1712u;
                c.RA = 2149237548u;
                PlaySfxPositional_chi(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149237564u;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 45u;
                } else {
                    c.A0 = 45u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149237588u;
                    CreateEntityFromEntity_chi(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 20u);
                    mem.WriteU32(c.S0 + 164u, c.S2);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            // Sub-step 3, once the animation at offset 6192 ends, takes a start value from bit 0
            // of a global word: 0 if the bit is set, 4 if it is clear. Each of the ten following
            // records gets value+1 in byte +144, and only then is the value masked with 7. From 0
            // the bytes become 1..8, 1, 2; from 4 they become 5, 6, 7, 8, 1..6.
            L_801AC370:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6192u;
                c.A1 = c.S2;
                c.RA = 2149237632u;
                AnimateEntity_chi(c, m);
                if (c.V0 != 0u) {
                    c.S0 = c.S2 + 188u;
                    goto L_801AC400;
                }
                c.S0 = c.S2 + 188u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13928u);
                c.S1 = 9u;
                c.V0 = c.V0 & 1u;
                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                c.V0 = c.V0 << 2;
                // S1 counts from 9 down to -1, giving ten passes.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.S0 + 144u, (byte)c.V0);
                    c.V0 = c.V0 & 7u;
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
                c.A0 = 4u;
                c.RA = 2149237696u;
                SetSubStep_chi(c, m);
                goto L_801AC400;
            // Sub-step 4 waits on the animation at offset 6200 and then sets sub-step 5.
            L_801AC3C8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6200u;
                c.A1 = c.S2;
                c.RA = 2149237720u;
                AnimateEntity_chi(c, m);
                if (c.V0 != 0u) {
                    goto L_801AC400;
                }
                c.A0 = 5u;
                c.RA = 2149237736u;
                SetSubStep_chi(c, m);
                goto L_801AC400;
            // Sub-step 5 resets the preceding record to step 4 and returns this record to step 3.
            L_801AC3F0:
                c.V0 = 4u;
                mem.WriteU16(c.S2 - 144u, (ushort)c.V0);
                c.A0 = 3u;
                c.RA = 2149237760u;
                SetStep_chi(c, m);
            }
        // Shared tail: a nonzero byte +145 writes 1 into the preceding record's byte +145. Then,
        // unless +22 has its top bit set, it adds +145 to +22, caps the sum at 537 and clears
        // +145. For example, 530 plus 10 is stored as 537. When the top bit is set, +145 is left
        // as it was.
        L_801AC400:
            c.V0 = mem.ReadU8(c.S2 + 145u);
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L_801AC704;
            }
            c.V0 = 1u;
            c.V1 = mem.ReadU16(c.S2 + 22u);
            mem.WriteU8(c.S2 - 43u, (byte)c.V0);
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0u) {
                goto L_801AC704;
            }
            c.V0 = mem.ReadU8(c.S2 + 145u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 22u);
            c.V0 = (uint)(c.V0 < 538u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 537u;
            } else {
                c.V0 = 537u;
                mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
            }
            mem.WriteU8(c.S2 + 145u, (byte)0);
            goto L_801AC704;
        // This case uses a five-entry sub-step table; a sub-step of 5 or more returns at once.
        L_801AC454:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_801AC704;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 19580u);
            target = c.V0;
            switch (target) {
                case 2149237888u: goto L_801AC480;
                case 2149237912u: goto L_801AC498;
                case 2149237952u: goto L_801AC4C0;
                case 2149238028u: goto L_801AC50C;
                case 2149238392u: goto L_801AC678;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sub-step 0 puts the preceding record at step 6, sub-step 0 and falls into sub-step 1.
        // Sub-step 1 waits on the animation at offset 6240 and then sets sub-step 2.
        L_801AC480:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = 6u;
            mem.WriteU16(c.S2 - 144u, (ushort)c.V0);
            mem.WriteU16(c.S2 - 142u, (ushort)0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
        L_801AC498:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6240u;
            c.A1 = c.S2;
            c.RA = 2149237928u;
            AnimateEntity_chi(c, m);
            if (c.V0 != 0u) {
                goto L_801AC704;
            }
            c.A0 = 2u;
            c.RA = 2149237944u;
            SetSubStep_chi(c, m);
            goto L_801AC704;
        // Sub-step 2 plays the same sound and creates the same id-45 child as the other case, from
        // the same allocation range, then falls into sub-step 3.
        L_801AC4C0:
            c.A0 = 1712u;
            c.RA = 2149237960u;
            PlaySfxPositional_chi(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149237976u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 45u;
            } else {
                c.A0 = 45u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149238000u;
                CreateEntityFromEntity_chi(c, m);
                c.V0 = mem.ReadU16(c.S2 + 20u);
                mem.WriteU32(c.S0 + 164u, c.S2);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        // Sub-step 3 advances the sub-step when the animation at offset 6256 ends. On every call,
        // ended or not, a word at +80 equal to 3 plays sound 1574 and fires the spread below.
        L_801AC50C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6256u;
            c.A1 = c.S2;
            c.RA = 2149238044u;
            AnimateEntity_chi(c, m);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S2 + 80u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto L_801AC704;
            }
            c.A0 = 1574u;
            c.RA = 2149238092u;
            PlaySfxPositional_chi(c, m);
            // S6 is the signed halfword at +2 minus 24 when +20 is nonzero, and plus 24 when it is
            // zero.
            c.V0 = mem.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.S6 = c.V0 - 24u;
            } else {
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.S6 = c.V0 + 24u;
            }
            // ratan2 gets A0 = global halfword at 13278 minus (+6 less 24) and A1 = global
            // halfword at 13274 minus S6.
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.A1 = 2147942400u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 13274u);
            c.A0 = c.A0 - 24u;
            c.A0 = c.V0 - c.A0;
            c.A1 = c.A1 - c.S6;
            c.RA = 2149238168u;
            SoTN_main.ratan2(c, m);
            // With +20 nonzero, the signed low 16 bits of the angle are pushed out of the middle
            // band. Negative values above -1152 become -1152, non-negative values below 1280
            // become 1280, and the step S4 is -96 or +96 by sign. For example, 200 becomes 1280
            // with step +96.
            c.V1 = c.V0;
            c.V0 = mem.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) {
                c.S3 = c.V1;
            } else {
                c.S3 = c.V1;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 < -1151 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S4 = 4294967200u;
                        goto L_SpawnLoop;
                    }
                    c.S4 = 4294967200u;
                    c.S3 = 4294966144u;
                    goto L_SpawnLoop;
                }
                c.V0 = (uint)((int)c.V0 < 1280 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S4 = 96u;
                    goto L_SpawnLoop;
                }
                c.S4 = 96u;
                c.S3 = 1280u;
                goto L_SpawnLoop;
            }
            // With +20 zero, the angle is clamped into -896..768, and S4 is +96 for negative
            // angles and -96 otherwise. For example, 100 stays 100 and the five children get 100,
            // 4, -92, -188 and -284.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = (uint)((int)c.V0 < -896 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S4 = 96u;
                } else {
                    c.S4 = 96u;
                    c.S3 = 4294966400u;
                }
            } else {
                c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.S4 = 4294967200u;
                } else {
                    c.S4 = 4294967200u;
                    c.S3 = 768u;
                }
            }
        // Five passes allocate from a range starting 22184 below 2148007936. Each created child,
        // built with 44 in A0, gets the current angle at +30, its index 0-4 at +48, S6 at +2, and
        // its own +6 less 24. A failed allocation still advances the index and the angle.
        L_SpawnLoop:
            c.S1 = 0u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149238320u;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 44u;
                } else {
                    c.A0 = 44u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149238344u;
                    CreateEntityFromEntity_chi(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU16(c.S0 + 30u, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    mem.WriteU16(c.S0 + 2u, (ushort)c.S6);
                    c.V0 = c.V0 - 24u;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 + c.S4;
            }
            c.S3 = c.S3 + c.S4;
            goto L_801AC704;
        // Sub-step 4 resets the preceding record to step 4 and returns this record to step 3.
        L_801AC678:
            c.V0 = 4u;
            mem.WriteU16(c.S2 - 144u, (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2149238408u;
            SetStep_chi(c, m);
            goto L_801AC704;
        // Sets bit 0x100 in the +52 flag word of each of the ten following records; V1 starts at
        // +240, which is offset 52 of the next record. This is the bit tested near the top of this
        // method. It then plays sound 1627, clears +60, and spawns an id-2 child with 3 at +48 if
        // a slot is free. Finally it sets the bit on the preceding record and calls
        // DestroyEntity_chi last, after every read of this record.
        L_801AC690:
            c.S1 = 0u;
            c.V1 = c.S2 + 240u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.V1);
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 | 256u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 188u;
            }
            c.V1 = c.V1 + 188u;
            c.A0 = 1627u;
            c.RA = 2149238460u;
            PlaySfxPositional_chi(c, m);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149238480u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149238504u;
                CreateEntityFromEntity_chi(c, m);
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU32(c.S2 - 136u);
            c.A0 = c.S2;
            c.V0 = c.V0 | 256u;
            mem.WriteU32(c.A0 - 136u, c.V0);
            c.RA = 2149238532u;
            DestroyEntity_chi(c, m);
        }
    // Reads back the slots the prologue filled and releases the 48-byte frame.
    L_801AC704:
        c.RA = mem.ReadU32(c.SP + 44u);
        c.S6 = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
