/*
 * Advances an entity state machine by one call, for the record whose address arrives in A0 and
 * stays in S1 throughout. Two checks run first on every call. A nonzero halfword at offset 68 with
 * an odd step at offset 44 plays two positional sounds and requests step 6. Flag bit 0x100 at
 * offset 52 with a step below 8 plays a sound, clears bit 29 of those flags and requests step 8.
 * The step then selects one block through a table of code addresses; that block animates, moves,
 * spawns child records through AllocEntity_nz0 and a fixed dispatch target, plays sounds or
 * destroys the record. Blocks placed before the tail at l_801ADC30 mostly end there; the blocks
 * after it return through their own restore sequences.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_nz0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBloodyZombie_nz0(CpuContext c, IMemory m)
    {
        // The cast to PSMemory throws if m is another IMemory implementation. Every read and write
        // below goes through this PSMemory instance.
        PSMemory psMem = (PSMemory)m;
        // Reserves a 32-byte frame and saves S1, RA and S0 at offsets 20, 24 and 16. The restore
        // at l_801ADC3C reads those same slots back, so the offsets must stay matched with it.
        c.SP = c.SP - 32u;
        psMem.WriteU32((uint)((c.SP + 20u)), c.S1);
        // S1 holds the entity record address for the whole method; every offset such as S1 + 44
        // below is a field of that record.
        c.S1 = c.A0;
        psMem.WriteU32((uint)((c.SP + 24u)), c.RA);
        psMem.WriteU32((uint)((c.SP + 16u)), c.S0);
        // First check: a nonzero halfword at offset 68 together with an odd step value at offset
        // 44 (1, 3, 5, 7 and 9 pass the &1 test) plays sounds 1862 and 1864 and passes 6 to
        // SetStep_nz0. Even steps skip it.
        c.V0 = psMem.ReadU16((uint)((c.S1 + 68u)));
        if (c.V0 != 0)
        {
            c.V0 = psMem.ReadU16((uint)((c.S1 + 44u)));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0)
            {
                c.A0 = 1862u;
                c.RA = 2149340584u;
                PlaySfxPositional_nz0(c, m);
                c.A0 = 1864u;
                c.RA = 2149340592u;
                PlaySfxPositional_nz0(c, m);
                c.A0 = 6u;
                c.RA = 2149340600u;
                SetStep_nz0(c, m);
            }
        }
        // Second check: bit 0x100 of the word at offset 52 together with a step below 8. The step
        // is read again from memory rather than reused, so whatever the first check's SetStep_nz0
        // call left at offset 44 is the value compared.
        c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0)
        {
            c.V0 = psMem.ReadU16((uint)((c.S1 + 44u)));
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 1863u;
                c.RA = 2149340648u;
                PlaySfxPositional_nz0(c, m);
                // V1 becomes 0xDFFFFFFF, so the AND below clears only bit 29 of the flags at
                // offset 52. The flags are re-read after the sound call, so any change made to
                // them during that call is kept.
                c.V1 = 3758030848u;
                c.V1 = c.V1 | 65535u;
                c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
                c.A0 = 8u;
                // The halfword at offset 60 is cleared before SetStep_nz0 receives 8.
                psMem.WriteU16((uint)((c.S1 + 60u)), (ushort)0);
                c.V0 = c.V0 & c.V1;
                psMem.WriteU32((uint)((c.S1 + 52u)), c.V0);
                c.RA = 2149340680u;
                SetStep_nz0(c, m);
            }
        }
        // Dispatch: steps 0 to 9 index a table of 32-bit code addresses at 2149253120 + 2136 +
        // step * 4; step 3, for example, reads the word at 2149253120 + 2148. A step of 10 or more
        // skips the table and reaches the tail at l_801ADC30 directly, because the first branch
        // holds nothing else.
        c.V1 = psMem.ReadU16((uint)((c.S1 + 44u)));
        c.V0 = (c.V1 < 10u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = psMem.ReadU32((uint)((c.At + 2136u)));
            // Each known address maps to one label. An address not in the list is passed to
            // Dispatcher.Call, and the method returns right after that call without running the
            // tail or the register restore below.
            switch (c.V0)
            {
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                case 2149340724u:
                    goto l_801AC384;
                case 2149340772u:
                    goto l_801AC3D4;
                case 2149340808u:
                    goto l_801AC404;
                case 2149341128u:
                    goto l_801AC588;
                case 2149341368u:
                    goto l_801AC6B0;
                case 2149341448u:
                    goto l_801AC708;
                case 2149341588u:
                    goto l_801AC7BC;
                case 2149342276u:
                    goto l_801ACBFC;
                // One table address leads straight to the tail, so that step only refreshes the
                // fields the tail writes.
                case 2149342392u:
                    goto l_801ADC30;
                case 2149343268u:
                    goto l_801AD05C;
                case 2149343304u:
                    goto l_801AD200;
                case 2149343348u:
                    goto l_801AD24C;
                case 2149343440u:
                    goto l_801AD2B0;
                case 2149343548u:
                    goto l_801AD2EC;
                case 2149343836u:
                    goto l_801AD39C;
                case 2149344116u:
                    goto l_801AD594;
                case 2149345192u:
                    goto l_801ADB50;
                case 2149345248u:
                    goto l_801ADB78;
                case 2149345392u:
                    goto l_801ADBD0;
                case 2149345628u:
                    goto l_801ADC18;
                case 2149345952u:
                    goto l_801ADBFC;
            }
        // Setup block: InitializeEntity_nz0 gets a pointer 3196 bytes past 2149056512, the base
        // that every data pointer in this method is built from. Halfwords 16 and 18 then get 1 and
        // 4, and SetStep_nz0 receives 2.
        l_801AC384:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3196u;
            c.RA = 2149340740u;
            InitializeEntity_nz0(c, m);
            c.A0 = 2u;
            c.V0 = 1u;
            psMem.WriteU16((uint)((c.S1 + 16u)), (ushort)c.V0);
            c.V0 = 4u;
            psMem.WriteU16((uint)((c.S1 + 18u)), (ushort)c.V0);
            c.RA = 2149340764u;
            SetStep_nz0(c, m);
            goto l_801ADC30;
        // Waits on UnkCollisionFunc3_nz0. Only when bit 0 of its result is set does control jump
        // to l_801AC5EC, which requests step 1; otherwise this call runs only the tail.
        l_801AC3D4:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8916u;
            c.RA = 2149340788u;
            UnkCollisionFunc3_nz0(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0)
            {
                goto l_801AC5EC;
            }
            goto l_801ADC30;
        // Offset 46 acts as a once-only setup flag. When it is zero, the countdown at offset 128
        // is loaded with 128 and offset 46 is incremented, so later calls with offset 46 nonzero
        // skip the reload.
        l_801AC404:;
            c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
            if (c.V0 != 0)
            {
                c.V1 = 128u;
            }
            else
            {
                c.V1 = 128u;
                c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
                psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8940u;
            c.A1 = c.S1;
            c.RA = 2149340856u;
            AnimateEntity_nz0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8932u;
            c.RA = 2149340872u;
            UnkCollisionFunc2_nz0(c, m);
            // Horizontal speed at offset 8 follows the facing halfword at offset 20: nonzero gives
            // 24576, and zero gives 4294942720, which is -24576 as a signed word.
            c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
            if (c.V0 != 0)
            {
                c.V0 = 24576u;
            }
            else
            {
                c.V0 = 24576u;
                c.V0 = 4294942720u;
            }
            psMem.WriteU32((uint)((c.S1 + 8u)), c.V0);
            // The countdown at offset 128 is decremented, and only its low 16 bits are tested (the
            // shift by 16). Starting from 128, the 128th call reaches zero, reloads 128 and flips
            // bit 0 of the facing, so the walk reverses every 128 calls. A stored 0 would wrap to
            // 65535 first.
            c.V0 = psMem.ReadU16((uint)((c.S1 + 128u)));
            c.V0 = c.V0 - 1u;
            psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V1 = 128u;
            }
            else
            {
                c.V1 = 128u;
                c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V1);
                c.V0 = c.V0 ^ 1u;
                psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.V0);
            }
            c.RA = 2149340948u;
            // Random_nz0 & 63 is zero for one value in 64, so a child is spawned on about one call
            // in 64. AllocEntity_nz0 receives a start in A0 and an end 6016 bytes further in A1. A
            // zero result means no slot was found, and the spawn is skipped.
            Random_nz0(c, m);
            c.V0 = c.V0 & 63u;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149340976u;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 44u;
                }
                else
                {
                    c.A0 = 44u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149341000u;
                    // The fixed target 2149301184 is called with A0 = 44, A1 = this record and A2
                    // = the new slot. The other Dispatcher.Call spawns in this method use the same
                    // target and argument layout, differing in A0.
                    Dispatcher.Call(c, m, 2149301184u);
                    // Shifts the child's halfword at offset 2 by 16 toward the facing side (+16
                    // when offset 20 is nonzero, -16 when zero) and adds 12 to its halfword at
                    // offset 6.
                    c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                    if (c.V0 != 0)
                    {
                        c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                        c.V0 = c.V0 + 16u;
                    }
                    else
                    {
                        c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                        c.V0 = c.V0 - 16u;
                    }
                    psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V0);
                    c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
                    c.V0 = c.V0 + 12u;
                    psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
                }
            }
            // S0 keeps bit 0 of GetSideToPlayer_nz0's result and is compared with the global
            // halfword at 2147942400 + 13292; if they differ, the block ends. If they are equal
            // and GetDistanceToPlayerX_nz0 gives a signed value under 128, the facing becomes S0 ^
            // 1 and SetStep_nz0 receives 3. A distance of 127 triggers this but 128 does not, and
            // negative values also pass because the compare is signed.
            c.RA = 2149341068u;
            GetSideToPlayer_nz0(c, m);
            c.V1 = 2147942400u;
            c.V1 = psMem.ReadU16((uint)((c.V1 + 13292u)));
            c.S0 = c.V0 & 1u;
            if (c.V1 != c.S0)
            {
                goto l_801ADC30;
            }
            c.RA = 2149341096u;
            GetDistanceToPlayerX_nz0(c, m);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 ^ 1u;
                goto l_801ADC30;
            }
            c.V0 = c.S0 ^ 1u;
            psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2149341120u;
            SetStep_nz0(c, m);
            goto l_801ADC30;
        // While AnimateEntity_nz0 returns zero, the facing at offset 20 is set to the inverse of
        // bit 0 of GetSideToPlayer_nz0, the same rule the turn check above uses.
        l_801AC588:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9084u;
            c.A1 = c.S1;
            c.RA = 2149341144u;
            AnimateEntity_nz0(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149341160u;
                GetSideToPlayer_nz0(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8932u;
            c.RA = 2149341188u;
            UnkCollisionFunc2_nz0(c, m);
            // Faster than the walking block: 49152 when facing is nonzero, otherwise 0xFFFF0000 |
            // 0x4000, which is -65536 + 16384 = -49152.
            c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
            if (c.V0 != 0)
            {
                c.V0 = 49152u;
            }
            else
            {
                c.V0 = 49152u;
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
            }
            psMem.WriteU32((uint)((c.S1 + 8u)), c.V0);
            // The same one-in-64 spawn of id 44 as the walking block, but the child is pushed 18
            // units along offset 2 instead of 16.
            c.RA = 2149341220u;
            Random_nz0(c, m);
            c.V0 = c.V0 & 63u;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149341248u;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 44u;
                }
                else
                {
                    c.A0 = 44u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149341272u;
                    Dispatcher.Call(c, m, 2149301184u);
                    c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                    if (c.V0 != 0)
                    {
                        c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                        c.V0 = c.V0 + 18u;
                    }
                    else
                    {
                        c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                        c.V0 = c.V0 - 18u;
                    }
                    psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V0);
                    c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
                    c.V0 = c.V0 + 12u;
                    psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
                }
            }
            // A signed distance below 40 requests step 4; any other distance just ends the block.
            c.RA = 2149341340u;
            GetDistanceToPlayerX_nz0(c, m);
            c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto l_801ADC30;
            }
            c.A0 = 4u;
            c.RA = 2149341360u;
            SetStep_nz0(c, m);
            goto l_801ADC30;
        // The animation result is kept in S0. With bit 0x80 set and the halfword at offset 80
        // equal to 10, sound 1547 plays. A nonzero result ends the block; zero falls through into
        // l_801AC5EC and requests step 1.
        l_801AC6B0:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8956u;
            c.A1 = c.S1;
            c.RA = 2149341384u;
            AnimateEntity_nz0(c, m);
            c.S0 = c.V0;
            c.V0 = c.S0 & 128u;
            if (c.V0 == 0)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                c.V1 = psMem.ReadU16((uint)((c.S1 + 80u)));
                if (c.V1 == c.V0)
                {
                    c.A0 = 1547u;
                    c.RA = 2149341424u;
                    PlaySfxPositional_nz0(c, m);
                }
            }
            if (c.S0 != 0)
            {
                goto l_801ADC30;
            }
        // Shared exit that requests step 1. It is reached by falling out of the block above and by
        // the jump from the UnkCollisionFunc3_nz0 check.
        l_801AC5EC:;
            c.A0 = 1u;
            c.RA = 2149341440u;
            SetStep_nz0(c, m);
            goto l_801ADC30;
        // Offset 46 gates a single spawn of id 45, whose facing at offset 20 is bit 0 of
        // GetSideToPlayer_nz0 itself, not its inverse. Offset 46 is incremented even when
        // AllocEntity_nz0 found no slot, so the spawn is not retried.
        l_801AC708:;
            c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149341480u;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 45u;
                }
                else
                {
                    c.A0 = 45u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149341504u;
                    Dispatcher.Call(c, m, 2149301184u);
                    c.RA = 2149341512u;
                    GetSideToPlayer_nz0(c, m);
                    c.V0 = c.V0 & 1u;
                    psMem.WriteU16((uint)((c.S0 + 20u)), (ushort)c.V0);
                }
                c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
                c.V0 = c.V0 + 1u;
                psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8992u;
            c.A1 = c.S1;
            c.RA = 2149341552u;
            // When AnimateEntity_nz0 returns zero, the block requests step 1 and then increments
            // offset 46 again, reading it back from memory after the SetStep_nz0 call.
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0)
            {
                goto l_801ADC30;
            }
            c.A0 = 1u;
            c.RA = 2149341568u;
            SetStep_nz0(c, m);
            c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
            c.V0 = c.V0 + 1u;
            psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.V0);
            goto l_801ADC30;
        // On first entry (offset 46 zero), a function pointer read from the word at 2147745792 -
        // 14408 is called with A0 = 4 and A1 = 20. Its result is sign-extended from 16 bits into
        // A1.
        l_801AC7BC:;
            c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
            if (c.V0 != 0)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = psMem.ReadU32((uint)((c.V0 - 14408u)));
                c.A1 = 20u;
                c.RA = 2149341624u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)(((int)c.V0 >> 16));
                c.V0 = 4294967295u;
                // A result of -1 destroys this record and jumps to l_801ADC3C. That skips the
                // tail, so fields 16, 18, 70 and 71 are not written on this path.
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149341652u;
                    DestroyEntity_nz0(c, m);
                    goto l_801ADC3C;
                }
                // Otherwise the shifts and adds build A1 * 52 in steps of 2A1, 3A1, 12A1, 13A1 and
                // 52A1; with A1 = 3 this gives 156, so S0 = 2148007936 + 28652 + 156. A1 goes to
                // word 100 and S0 to word 124, bit 23 (8388608) is set in the flags at 52, and
                // offset 46 is incremented so this setup runs once.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.A0 = psMem.ReadU16((uint)((c.S1 + 46u)));
                c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
                c.V1 = 8388608u;
                psMem.WriteU32((uint)((c.S1 + 100u)), c.A1);
                psMem.WriteU32((uint)((c.S1 + 124u)), c.S0);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 | c.V1;
                psMem.WriteU32((uint)((c.S1 + 52u)), c.V0);
                psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.A0);
            }
            // While the halfword at offset 80 is under 13, a spawn attempt happens whenever the
            // low three bits of the global word at 2147745792 - 13928 are zero (one value in 8).
            // Each attempt plays sound 1865 and spawns id 45, which takes byte 132 as its facing
            // and is shifted -4 on offset 2 when facing is nonzero, +4 when zero, and +4 on offset
            // 6. Byte 132 toggles after each attempt even without a slot, and offset 128 is held
            // at zero.
            c.V0 = psMem.ReadU16((uint)((c.S1 + 80u)));
            c.V0 = (c.V0 < 13u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2147745792u;
                c.V0 = psMem.ReadU32((uint)((c.V0 - 13928u)));
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0)
                {
                    c.A0 = 1865u;
                    c.RA = 2149341776u;
                    PlaySfxPositional_nz0(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149341792u;
                    AllocEntity_nz0(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 45u;
                    }
                    else
                    {
                        c.A0 = 45u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149341816u;
                        Dispatcher.Call(c, m, 2149301184u);
                        c.V0 = psMem.ReadU8((uint)((c.S1 + 132u)));
                        psMem.WriteU16((uint)((c.S0 + 20u)), (ushort)c.V0);
                        c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                        if (c.V0 != 0)
                        {
                            c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                            c.V0 = c.V0 + 4u;
                        }
                        psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V0);
                        c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
                        c.V0 = c.V0 + 4u;
                        psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
                    }
                    c.V0 = psMem.ReadU8((uint)((c.S1 + 132u)));
                    c.V0 = c.V0 ^ 1u;
                    psMem.WriteU8((uint)((c.S1 + 132u)), (byte)c.V0);
                }
                psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)0);
            }
            else
            {
                // From 13 on, offset 128 counts calls, and sound 1865 plays only on a call that
                // finds it zero. On each call where the same global has its low two bits zero,
                // FindFirstUnkPrim2_nz0 searches from word 124 with A1 = 2. A nonzero result is
                // passed to UnkPolyFunc2_nz0, and byte 132 is copied to byte 40 of the record
                // whose address is the result's first word; byte 132 toggles either way.
                c.V0 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 128u))));
                if (c.V0 == 0)
                {
                    c.A0 = 1865u;
                    c.RA = 2149341936u;
                    PlaySfxPositional_nz0(c, m);
                }
                c.V0 = psMem.ReadU16((uint)((c.S1 + 128u)));
                c.V1 = 2147745792u;
                c.V1 = psMem.ReadU32((uint)((c.V1 - 13928u)));
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 & 3u;
                if (c.V1 != 0)
                {
                    psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V0);
                }
                else
                {
                    psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V0);
                    c.A0 = psMem.ReadU32((uint)((c.S1 + 124u)));
                    c.A1 = 2u;
                    c.RA = 2149341976u;
                    FindFirstUnkPrim2_nz0(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149341996u;
                        UnkPolyFunc2_nz0(c, m);
                        c.V1 = psMem.ReadU32((uint)((c.S0 + 0u)));
                        c.V0 = psMem.ReadU8((uint)((c.S1 + 132u)));
                        psMem.WriteU8((uint)((c.V1 + 40u)), (byte)c.V0);
                    }
                    c.V0 = psMem.ReadU8((uint)((c.S1 + 132u)));
                    c.V0 = c.V0 ^ 1u;
                    psMem.WriteU8((uint)((c.S1 + 132u)), (byte)c.V0);
                }
            }
            // When flag bit 23 at offset 52 is set, word 124 is walked as a chain in which each
            // node's first word is the next node and zero ends the walk. Nodes whose byte 43 has
            // bit 3 set are passed to func_801C53AC_nz0, and Interrupts.Poll is called once per
            // node.
            c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.S0 = psMem.ReadU32((uint)((c.S1 + 124u)));
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = psMem.ReadU8((uint)((c.S0 + 43u)));
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149342092u;
                            func_801C53AC_nz0(c, m);
                        }
                        c.S0 = psMem.ReadU32((uint)((c.S0 + 0u)));
                    }
                    while (c.S0 != 0);
                }
            }
            // When this animation returns zero, a child of id 2 is spawned with halfword 48 = 2,
            // 16 further along offset 6, and -8 on offset 2 when facing is nonzero (+8 when zero).
            // Then offset 128 is set to 64, offset 86 is cleared, sound 1683 plays, and the step
            // at 44 is incremented directly rather than through SetStep_nz0.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9012u;
            c.A1 = c.S1;
            c.RA = 2149342124u;
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0)
            {
                goto l_801ADC30;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149342148u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149342172u;
                Dispatcher.Call(c, m, 2149301184u);
                c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
                c.V1 = 2u;
                psMem.WriteU16((uint)((c.S0 + 48u)), (ushort)c.V1);
                c.V0 = c.V0 + 16u;
                psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
                c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                if (c.V0 != 0)
                {
                    c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                    c.V0 = c.V0 - 8u;
                }
                else
                {
                    c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
                    c.V0 = c.V0 + 8u;
                }
                psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V0);
            }
            c.A0 = 1683u;
            c.V0 = 64u;
            psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V0);
            psMem.WriteU16((uint)((c.S1 + 86u)), (ushort)0);
            c.RA = 2149342256u;
            PlaySfxPositional_nz0(c, m);
            c.V0 = psMem.ReadU16((uint)((c.S1 + 44u)));
            c.V0 = c.V0 + 1u;
            psMem.WriteU16((uint)((c.S1 + 44u)), (ushort)c.V0);
            goto l_801ADC30;
        // Repeats the chain walk, then counts offset 128 down. DestroyEntity_nz0 is called on the
        // call that brings its low 16 bits to zero, which is the 64th call after a load of 64. The
        // tail still runs after the destroy call.
        l_801ACBFC:;
            c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.S0 = psMem.ReadU32((uint)((c.S1 + 124u)));
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = psMem.ReadU8((uint)((c.S0 + 43u)));
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149342340u;
                            func_801C53AC_nz0(c, m);
                        }
                        c.S0 = psMem.ReadU32((uint)((c.S0 + 0u)));
                    }
                    while (c.S0 != 0);
                }
            }
            c.V0 = psMem.ReadU16((uint)((c.S1 + 128u)));
            c.V0 = c.V0 - 1u;
            psMem.WriteU16((uint)((c.S1 + 128u)), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 2149342392u;
                DestroyEntity_nz0(c, m);
            }
        }
    // Subtracting 11 from the halfword at offset 86 and testing unsigned < 2 accepts only 11 and
    // 12; 10 becomes 4294967295 and fails. For 11 or 12, bytes 70 and 71 get 18 and 12, and
    // halfwords 16 and 18 both get 4294967284 stored as 0xFFF4 (-12), because V0 still holds that
    // value at l_801ADC40. Otherwise the four fields get 4, 22, 1 and 4.
    l_801ADC30:;
        c.V0 = psMem.ReadU16((uint)((c.S1 + 86u)));
        c.V0 = c.V0 - 11u;
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 18u;
        }
        else
        {
            c.V0 = 18u;
            psMem.WriteU8((uint)((c.S1 + 70u)), (byte)c.V0);
            c.V0 = 12u;
            psMem.WriteU8((uint)((c.S1 + 71u)), (byte)c.V0);
            c.V0 = 4294967284u;
            psMem.WriteU16((uint)((c.S1 + 16u)), (ushort)c.V0);
            goto l_801ADC40;
        }
        c.V0 = 4u;
        psMem.WriteU8((uint)((c.S1 + 70u)), (byte)c.V0);
        c.V0 = 22u;
        psMem.WriteU8((uint)((c.S1 + 71u)), (byte)c.V0);
        c.V0 = 1u;
        psMem.WriteU16((uint)((c.S1 + 16u)), (ushort)c.V0);
        c.V0 = 4u;
    l_801ADC40:;
        psMem.WriteU16((uint)((c.S1 + 18u)), (ushort)c.V0);
    // Restores S0, S1 and RA from the slots written at entry and releases the 32-byte frame.
    l_801ADC3C:;
        c.RA = psMem.ReadU32((uint)((c.SP + 24u)));
        c.S1 = psMem.ReadU32((uint)((c.SP + 20u)));
        c.S0 = psMem.ReadU32((uint)((c.SP + 16u)));
        c.SP = c.SP + 32u;
        return;
    // Another setup block: InitializeEntity_nz0 receives the pointer 3208 past the base, and bytes
    // 124, 128 and 132 are set to 80, 0 and 0.
    l_801AD05C:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3208u;
        c.RA = 2149343284u;
        InitializeEntity_nz0(c, m);
        c.V0 = 80u;
        psMem.WriteU8((uint)((c.S1 + 124u)), (byte)c.V0);
        psMem.WriteU8((uint)((c.S1 + 128u)), (byte)0);
        psMem.WriteU8((uint)((c.S1 + 132u)), (byte)0);
        goto l_801AD3A8;
    // Unlike the block at l_801AC3D4, any nonzero result of UnkCollisionFunc3_nz0 advances the
    // step at offset 44 by one, written directly.
    l_801AD200:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9384u;
        c.RA = 2149343320u;
        UnkCollisionFunc3_nz0(c, m);
        if (c.V0 == 0)
        {
            goto l_801AD3A8;
        }
        c.V0 = psMem.ReadU16((uint)((c.S1 + 44u)));
        c.V0 = c.V0 + 1u;
        psMem.WriteU16((uint)((c.S1 + 44u)), (ushort)c.V0);
        goto l_801AD3A8;
    // The facing at offset 20 becomes the inverse of bit 0 of GetSideToPlayer_nz0, and its low
    // byte is copied to byte 128. Byte 128 then picks the speed at offset 8: 32768 when nonzero,
    // -32768 (4294934528) when zero. A signed distance under 76 writes 3 into offset 44 directly.
    l_801AD24C:;
        c.RA = 2149343356u;
        GetSideToPlayer_nz0(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9180u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.V0);
        c.V0 = psMem.ReadU8((uint)((c.S1 + 20u)));
        c.A1 = c.S1;
        psMem.WriteU8((uint)((c.S1 + 128u)), (byte)c.V0);
        c.RA = 2149343392u;
        AnimateEntity_nz0(c, m);
        c.V0 = psMem.ReadU8((uint)((c.S1 + 128u)));
        if (c.V0 != 0)
        {
            c.V0 = 32768u;
        }
        else
        {
            c.V0 = 32768u;
            c.V0 = 4294934528u;
        }
        psMem.WriteU32((uint)((c.S1 + 8u)), c.V0);
        c.RA = 2149343420u;
        GetDistanceToPlayerX_nz0(c, m);
        c.V0 = ((int)c.V0 < 76) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            psMem.WriteU16((uint)((c.S1 + 44u)), (ushort)c.V0);
        }
        goto l_801AD398;
    // Mirrors the block above, except that byte 128 gets the facing XOR 1, so the speed at offset
    // 8 points the other way. The step at 44 becomes 2 when the distance is 93 or more. Distances
    // from 76 to 92 change the step in neither block.
    l_801AD2B0:;
        c.RA = 2149343448u;
        GetSideToPlayer_nz0(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9196u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.V0);
        c.V0 = psMem.ReadU8((uint)((c.S1 + 20u)));
        c.A1 = c.S1;
        c.V0 = c.V0 ^ 1u;
        psMem.WriteU8((uint)((c.S1 + 128u)), (byte)c.V0);
        c.RA = 2149343488u;
        AnimateEntity_nz0(c, m);
        c.V0 = psMem.ReadU8((uint)((c.S1 + 128u)));
        if (c.V0 != 0)
        {
            c.V0 = 32768u;
        }
        else
        {
            c.V0 = 32768u;
            c.V0 = 4294934528u;
        }
        psMem.WriteU32((uint)((c.S1 + 8u)), c.V0);
        c.RA = 2149343516u;
        GetDistanceToPlayerX_nz0(c, m);
        c.V0 = ((int)c.V0 < 93) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            psMem.WriteU16((uint)((c.S1 + 44u)), (ushort)c.V0);
        }
    // Both blocks above end here and pass this record to SkeletonAttackCheck_nz0 before returning.
    l_801AD398:;
        c.A0 = c.S1;
        c.RA = 2149343540u;
        SkeletonAttackCheck_nz0(c, m);
        goto l_801AD3A8;
    // When the low byte of the animation result is zero, step 3 is requested and byte 124 is
    // loaded from the byte table at base + 9344. The row is (halfword 48 & 1) of four entries and
    // the column is (byte 132 + 1) & 3, with byte 132 keeping the incremented value. For halfword
    // 48 = 1 and byte 132 = 2, byte 132 becomes 3 and the byte at base + 9351 is read.
    l_801AD2EC:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9212u;
        c.A1 = c.S1;
        c.RA = 2149343564u;
        AnimateEntity_nz0(c, m);
        c.V1 = c.V0;
        c.V0 = c.V1 & 255u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 & 128u;
        }
        else
        {
            c.V0 = c.V1 & 128u;
            c.A0 = 3u;
            c.RA = 2149343588u;
            SetStep_nz0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9344u;
            c.V1 = psMem.ReadU8((uint)((c.S1 + 132u)));
            c.V0 = psMem.ReadU16((uint)((c.S1 + 48u)));
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            psMem.WriteU8((uint)((c.S1 + 132u)), (byte)c.V1);
            c.V1 = c.V1 & 3u;
            c.V0 = c.V0 + c.V1;
            c.V0 = psMem.ReadU8((uint)((c.V0 + 0u)));
            psMem.WriteU8((uint)((c.S1 + 124u)), (byte)c.V0);
            goto l_801AD3A8;
        }
        // Otherwise a spawn is tried only when bit 0x80 of the result is set, the signed halfword
        // at 86 equals 10, the halfword at offset 2 plus 16 (cut to 16 bits) is under 289, and the
        // halfword at offset 6 is under 241. The 16-bit cut makes the first test accept -16 to
        // 272: -16 gives 0, and 273 gives 289.
        if (c.V0 == 0)
        {
            c.V0 = 10u;
            goto l_801AD3A8;
        }
        c.V0 = 10u;
        c.V1 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 86u))));
        if (c.V1 != c.V0)
        {
            goto l_801AD3A8;
        }
        c.V0 = psMem.ReadU16((uint)((c.S1 + 2u)));
        c.V0 = c.V0 + 16u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (c.V0 < 289u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto l_801AD3A8;
        }
        c.V0 = psMem.ReadU16((uint)((c.S1 + 6u)));
        c.V0 = (c.V0 < 241u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto l_801AD3A8;
        }
        // This spawn allocates from the range starting at 2148007936 - 22184 instead of -10152.
        // With a slot, sound 1736 plays and CreateEntityFromCurrentEntity_nz0 builds id 47. The
        // child is then shifted -8 on offset 2 when facing is nonzero (+8 when zero) and -16 on
        // offset 6, and copies this record's facing.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149343732u;
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto l_801AD3A8;
        }
        c.A0 = 1736u;
        c.RA = 2149343752u;
        PlaySfxPositional_nz0(c, m);
        c.A0 = 47u;
        c.A1 = c.S0;
        c.RA = 2149343764u;
        CreateEntityFromCurrentEntity_nz0(c, m);
        c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
        if (c.V0 != 0)
        {
            c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
            c.V0 = c.V0 - 8u;
        }
        else
        {
            c.V0 = psMem.ReadU16((uint)((c.S0 + 2u)));
            c.V0 = c.V0 + 8u;
        }
        psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V0);
        c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
        c.V0 = c.V0 - 16u;
        psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
        c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
        psMem.WriteU16((uint)((c.S0 + 20u)), (ushort)c.V0);
        goto l_801AD3A8;
    // The sub-state at offset 46 is compared as a signed value. 0 runs the block that follows; 1
    // skips to the UnkCollisionFunc3_nz0 block after it; 2 jumps to l_801AD428; any other value,
    // negative included, returns at once.
    l_801AD39C:;
        c.V1 = psMem.ReadU16((uint)((c.S1 + 46u)));
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto l_801AD3A8;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto l_801AD3A8;
                }
                goto l_801AD428;
            }
            // Sub-state 0 waits until bit 0 of the AnimateEntity_nz0 result clears. Then byte 128
            // is taken into S0 and inverted locally on one Random_nz0 value in four, and the
            // result picks 131072 or -131072 for offset 8. Offset 12 becomes 4294770688 (-196608),
            // halfwords 80 and 82 are cleared, and offset 46 advances. Byte 128 itself is not
            // rewritten, so the inversion affects only this choice.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9228u;
            c.A1 = c.S1;
            c.RA = 2149343912u;
            AnimateEntity_nz0(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0)
            {
                goto l_801AD3A8;
            }
            c.S0 = psMem.ReadU8((uint)((c.S1 + 128u)));
            c.RA = 2149343936u;
            Random_nz0(c, m);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0)
            {
                c.V0 = c.S0 & 255u;
            }
            else
            {
                c.V0 = c.S0 & 255u;
                c.S0 = c.S0 ^ 1u;
                c.V0 = c.S0 & 255u;
            }
            if (c.V0 != 0)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
            psMem.WriteU32((uint)((c.S1 + 8u)), c.V0);
            c.V1 = psMem.ReadU16((uint)((c.S1 + 46u)));
            c.V0 = 4294770688u;
            psMem.WriteU32((uint)((c.S1 + 12u)), c.V0);
            psMem.WriteU16((uint)((c.S1 + 80u)), (ushort)0);
            psMem.WriteU16((uint)((c.S1 + 82u)), (ushort)0);
            c.V1 = c.V1 + 1u;
            psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.V1);
            goto l_801AD3A8;
        }
        // Sub-state 1: offset 46 advances when UnkCollisionFunc3_nz0 returns nonzero, and
        // CheckFieldCollision_nz0 runs on every call with the pointer at base + 9408 and A1 = 2.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9384u;
        c.RA = 2149344020u;
        UnkCollisionFunc3_nz0(c, m);
        if (c.V0 != 0)
        {
            c.V0 = psMem.ReadU16((uint)((c.S1 + 46u)));
            c.V0 = c.V0 + 1u;
            psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9408u;
        c.A1 = 2u;
        c.RA = 2149344060u;
        CheckFieldCollision_nz0(c, m);
        goto l_801AD3A8;
    // Sub-state 2: once bit 0 of the animation result is set, offset 46 returns to 0 and
    // SetStep_nz0 receives 3.
    l_801AD428:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9240u;
        c.A1 = c.S1;
        c.RA = 2149344084u;
        AnimateEntity_nz0(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            goto l_801AD3A8;
        }
        psMem.WriteU16((uint)((c.S1 + 46u)), (ushort)0);
        c.A0 = 3u;
        c.RA = 2149344108u;
        SetStep_nz0(c, m);
        goto l_801AD3A8;
    // After sound 1579, each pass allocates a slot and builds id 48 with
    // CreateEntityFromCurrentEntity_nz0, for child i held in S2. The child is filled from parallel
    // tables: a byte at base + 9264 + i into byte 136, halfwords at base + 9320 + 2i and base +
    // 9332 + 2i applied to offsets 2 and 6, and words at base + 9272 + 4i and base + 9296 + 4i
    // into offsets 8 and 12.
    l_801AD594:;
        c.A0 = 1579u;
        c.RA = 2149344124u;
        PlaySfxPositional_nz0(c, m);
        c.S2 = 0u;
        c.S3 = 2149056512u;
        c.S3 = c.S3 + 9320u;
        do
        {
            Interrupts.Poll(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149344152u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            // A failed allocation stops the loop early, so the remaining children are not made,
            // but this record is still destroyed after the loop.
            if (c.S0 == 0)
            {
                c.A0 = 48u;
                break;
            }
            c.A0 = 48u;
            c.A1 = c.S0;
            c.RA = 2149344172u;
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V1 = psMem.ReadU16((uint)((c.S1 + 20u)));
            c.V0 = c.S2 & 255u;
            // Halfword 48 of the child receives i (0 to 5) and halfword 20 receives this record's
            // facing.
            psMem.WriteU16((uint)((c.S0 + 48u)), (ushort)c.V0);
            psMem.WriteU16((uint)((c.S0 + 20u)), (ushort)c.V1);
            c.V1 = c.S2 & 255u;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = psMem.ReadU8((uint)((c.At + 9264u)));
            psMem.WriteU8((uint)((c.S0 + 136u)), (byte)c.V0);
            // Offset 2 of the child moves by the table halfword: subtracted when this record's
            // facing is nonzero, added when zero. For i = 2 the halfword is read from base + 9324.
            c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S3;
                c.V1 = psMem.ReadU16((uint)((c.S0 + 2u)));
                c.V0 = psMem.ReadU16((uint)((c.V0 + 0u)));
                c.V1 = c.V1 - c.V0;
                goto l_801AD700;
            }
            c.V0 = c.V0 + c.S3;
            c.V1 = psMem.ReadU16((uint)((c.S0 + 2u)));
            c.V0 = psMem.ReadU16((uint)((c.V0 + 0u)));
            c.V1 = c.V1 + c.V0;
        l_801AD700:;
            psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V1);
            c.A0 = c.S2 & 255u;
            c.V1 = c.A0 << 1;
            c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = psMem.ReadU16((uint)((c.At + 9332u)));
            c.A0 = c.A0 << 2;
            c.V0 = c.V0 + c.V1;
            psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = psMem.ReadU32((uint)((c.At + 9272u)));
            psMem.WriteU32((uint)((c.S0 + 8u)), c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = psMem.ReadU32((uint)((c.At + 9296u)));
            // S2 counts children made; the loop ends after i = 5, when S2 reaches 6.
            c.S2 = c.S2 + 1u;
            psMem.WriteU32((uint)((c.S0 + 12u)), c.V0);
            c.V0 = c.S2 & 255u;
            c.V0 = (c.V0 < 6u) ? 1u : 0u;
        }
        while (c.V0 != 0);
        // Destroys this record once the loop ends, whether it made six children or stopped early.
        c.A0 = c.S1;
        c.RA = 2149344372u;
        DestroyEntity_nz0(c, m);
    // Restores RA and S0 to S3 from the slots at SP + 16 to SP + 32 and releases 40 bytes of
    // stack.
    l_801AD3A8:;
        c.RA = psMem.ReadU32((uint)((c.SP + 32u)));
        c.S3 = psMem.ReadU32((uint)((c.SP + 28u)));
        c.S2 = psMem.ReadU32((uint)((c.SP + 24u)));
        c.S1 = psMem.ReadU32((uint)((c.SP + 20u)));
        c.S0 = psMem.ReadU32((uint)((c.SP + 16u)));
        c.SP = c.SP + 40u;
        return;
    // Another setup block: InitializeEntity_nz0 receives the pointer 3244 past the base, byte 25
    // is set to 4, and halfword 30 is cleared. Bits 0x2000 and 0x200 are cleared from the flags at
    // 52 (the mask 4294958591 is all ones minus 8704), and the facing at 20 is copied from
    // halfword 48.
    l_801ADB50:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3244u;
        c.RA = 2149345208u;
        InitializeEntity_nz0(c, m);
        c.V0 = 4u;
        psMem.WriteU8((uint)((c.S1 + 25u)), (byte)c.V0);
        c.V0 = psMem.ReadU32((uint)((c.S1 + 52u)));
        c.A0 = psMem.ReadU16((uint)((c.S1 + 48u)));
        c.V1 = 4294958591u;
        psMem.WriteU16((uint)((c.S1 + 30u)), (ushort)0);
        c.V0 = c.V0 & c.V1;
        psMem.WriteU32((uint)((c.S1 + 52u)), c.V0);
        psMem.WriteU16((uint)((c.S1 + 20u)), (ushort)c.A0);
        goto l_801AD388;
    // Once bit 0 of UnkCollisionFunc3_nz0 is set, a second record is built inside this one at S1 +
    // 188, with id 50, through the fixed dispatch target. The offsets written next are fields of
    // that inner record: 208 = 188 + 20, 312 = 188 + 124, 190 = 188 + 2, and S0 + 8. Byte 124 is
    // zeroed before the call, and its value after the call is what gets copied.
    l_801ADB78:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9420u;
        c.RA = 2149345264u;
        UnkCollisionFunc3_nz0(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.S0 = c.S1 + 188u;
            goto l_801AD388;
        }
        c.S0 = c.S1 + 188u;
        c.A0 = 50u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        psMem.WriteU8((uint)((c.S1 + 124u)), (byte)0);
        c.RA = 2149345296u;
        Dispatcher.Call(c, m, 2149301184u);
        c.V0 = psMem.ReadU16((uint)((c.S1 + 20u)));
        c.V1 = psMem.ReadU8((uint)((c.S1 + 124u)));
        c.A0 = psMem.ReadU16((uint)((c.S1 + 20u)));
        psMem.WriteU16((uint)((c.S1 + 208u)), (ushort)c.V0);
        // The facing picks the speed at offset 8 (65536 or -65536) and shifts the inner record's
        // offset 2 by +16 or -16. The inner record then gets the same speed, and the step at 44
        // advances.
        if (c.A0 == 0)
        {
            psMem.WriteU8((uint)((c.S1 + 312u)), (byte)c.V1);
        }
        else
        {
            psMem.WriteU8((uint)((c.S1 + 312u)), (byte)c.V1);
            c.V0 = psMem.ReadU16((uint)((c.S1 + 190u)));
            c.V1 = 65536u;
            psMem.WriteU32((uint)((c.S1 + 8u)), c.V1);
            c.V0 = c.V0 + 16u;
            goto l_801ADCB4;
        }
        c.V0 = psMem.ReadU16((uint)((c.S1 + 190u)));
        c.V1 = 4294901760u;
        psMem.WriteU32((uint)((c.S1 + 8u)), c.V1);
        c.V0 = c.V0 - 16u;
    l_801ADCB4:;
        psMem.WriteU16((uint)((c.S1 + 190u)), (ushort)c.V0);
        c.V0 = psMem.ReadU32((uint)((c.S1 + 8u)));
        psMem.WriteU32((uint)((c.S0 + 8u)), c.V0);
        c.V0 = psMem.ReadU16((uint)((c.S1 + 44u)));
        c.V0 = c.V0 + 1u;
        psMem.WriteU16((uint)((c.S1 + 44u)), (ushort)c.V0);
        goto l_801AD388;
    // After animating, UnkCollisionFunc4_nz0 receives byte 124, and its result replaces that byte.
    // While the signed halfword at 130 is nonzero, halfword 128 is added to the value at 30 (later
    // fed to rsin and rcos) and 130 counts down. On the call where 130 reaches zero, offset 30 is
    // replaced by halfword 218, which is the inner record's offset 30 (188 + 30).
    l_801ADBD0:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9508u;
        c.A1 = c.S1;
        c.RA = 2149345408u;
        AnimateEntity_nz0(c, m);
        c.A0 = psMem.ReadU8((uint)((c.S1 + 124u)));
        c.RA = 2149345420u;
        UnkCollisionFunc4_nz0(c, m);
        c.V1 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 130u))));
        if (c.V1 == 0)
        {
            psMem.WriteU8((uint)((c.S1 + 124u)), (byte)c.V0);
        }
        else
        {
            psMem.WriteU8((uint)((c.S1 + 124u)), (byte)c.V0);
            c.V0 = psMem.ReadU16((uint)((c.S1 + 30u)));
            c.A0 = psMem.ReadU16((uint)((c.S1 + 128u)));
            c.V1 = psMem.ReadU16((uint)((c.S1 + 130u)));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            psMem.WriteU16((uint)((c.S1 + 130u)), (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                psMem.WriteU16((uint)((c.S1 + 30u)), (ushort)c.V0);
            }
            else
            {
                psMem.WriteU16((uint)((c.S1 + 30u)), (ushort)c.V0);
                c.V0 = psMem.ReadU16((uint)((c.S1 + 218u)));
                psMem.WriteU16((uint)((c.S1 + 30u)), (ushort)c.V0);
            }
        }
        // When byte 124 & 63 equals 1 and Random_nz0 & 31 is zero (one in 32), a child of id 51 is
        // spawned from the range starting at 2148007936 - 22184. The child gets this record's
        // address in word 132 and is moved 24 along offset 6.
        c.V0 = psMem.ReadU8((uint)((c.S1 + 124u)));
        c.V1 = 1u;
        c.V0 = c.V0 & 63u;
        if (c.V0 == c.V1)
        {
            c.RA = 2149345512u;
            Random_nz0(c, m);
            c.V0 = c.V0 & 31u;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149345540u;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 51u;
                }
                else
                {
                    c.A0 = 51u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149345564u;
                    Dispatcher.Call(c, m, 2149301184u);
                    c.V0 = psMem.ReadU16((uint)((c.S0 + 6u)));
                    psMem.WriteU32((uint)((c.S0 + 132u)), c.S1);
                    c.V0 = c.V0 + 24u;
                    psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V0);
                }
            }
        }
        // Offset 16 gets rsin of halfword 30 shifted right 8 bits. Offset 18 gets -(rcos << 4) >>
        // 12 with an arithmetic shift. For results of 4096, these give 16 and -16.
        c.A0 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 30u))));
        c.RA = 2149345592u;
        SoTN_main.rsin(c, m);
        c.A0 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 30u))));
        c.V0 = c.V0 >> 8;
        psMem.WriteU16((uint)((c.S1 + 16u)), (ushort)c.V0);
        c.RA = 2149345608u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        c.V0 = (uint)(((int)c.V0 >> 12));
        psMem.WriteU16((uint)((c.S1 + 18u)), (ushort)c.V0);
        goto l_801AD388;
    // Six attempts are made. S4 counts attempts whether or not a slot was found, S3 walks a word
    // table from base + 9476 in steps of 4, and S2 runs from 58. Each attempt k therefore uses
    // table word k and value 58 + k, even after a failed allocation.
    l_801ADC18:;
        c.S4 = 0u;
        c.S5 = 2148007936u;
        c.S5 = c.S5 - 10152u;
        c.S3 = 2149056512u;
        c.S3 = c.S3 + 9476u;
        c.S2 = 58u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016u;
            c.RA = 2149345664u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.S4 = c.S4 + 1u;
            }
            else
            {
                c.S4 = c.S4 + 1u;
                c.A0 = 49u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149345692u;
                // Each child is built by MakeEntityFromId_nz0 with id 49. It then gets flags
                // 3355443200 | 8192 at 52, 525 at 22, 58 + k at 86, this record's facing and value
                // 30, byte 25 with bit 2 set, 4 at 44, and the table word at 8.
                MakeEntityFromId_nz0(c, m);
                c.V0 = 3355443200u;
                c.A0 = psMem.ReadU16((uint)((c.S1 + 20u)));
                c.V1 = psMem.ReadU8((uint)((c.S0 + 25u)));
                c.V0 = c.V0 | 8192u;
                psMem.WriteU32((uint)((c.S0 + 52u)), c.V0);
                c.V0 = 525u;
                psMem.WriteU16((uint)((c.S0 + 22u)), (ushort)c.V0);
                psMem.WriteU16((uint)((c.S0 + 86u)), (ushort)c.S2);
                c.V1 = c.V1 | 4u;
                psMem.WriteU16((uint)((c.S0 + 20u)), (ushort)c.A0);
                psMem.WriteU8((uint)((c.S0 + 25u)), (byte)c.V1);
                c.V1 = psMem.ReadU16((uint)((c.S1 + 30u)));
                c.V0 = 4u;
                psMem.WriteU16((uint)((c.S0 + 44u)), (ushort)c.V0);
                psMem.WriteU16((uint)((c.S0 + 30u)), (ushort)c.V1);
                c.V0 = psMem.ReadU32((uint)((c.S3 + 0u)));
                psMem.WriteU32((uint)((c.S0 + 8u)), c.V0);
                // Offset 12 becomes -196608 minus ((Random_nz0 & 3) << 15), which is one of
                // -196608, -229376, -262144 or -294912. For a random value of 2, it is -196608 -
                // 65536 = -262144.
                c.RA = 2149345764u;
                Random_nz0(c, m);
                c.V0 = c.V0 & 3u;
                c.V0 = c.V0 << 15;
                c.V1 = 4294770688u;
                c.V1 = c.V1 - c.V0;
                psMem.WriteU32((uint)((c.S0 + 12u)), c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                // Halfword 130 takes a byte from base + 9442 + S2, so the first attempt reads base
                // + 9500, just past the six table words that end at base + 9499.
                c.V0 = psMem.ReadU8((uint)((c.At + 9442u)));
                psMem.WriteU16((uint)((c.S0 + 130u)), (ushort)c.V0);
            }
            c.S3 = c.S3 + 4u;
            // The loop stops after the sixth attempt, when S4 reaches 6.
            c.V0 = ((int)c.S4 < 6) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.S2 = c.S2 + 1u;
        }
        c.S2 = c.S2 + 1u;
        // One more child of id 2 is placed with halfword 48 = 1, offset from this record by value
        // 30. Offset 2 moves by -(rsin << 4) >> 12 and offset 6 by -(rcos << 4) >> 12, which is
        // -16 for a result of 4096. Then sound 1579 plays and this record is destroyed at
        // l_801ADCE8.
        c.A0 = c.S5;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149345832u;
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149345856u;
            Dispatcher.Call(c, m, 2149301184u);
            c.V0 = 1u;
            psMem.WriteU16((uint)((c.S0 + 48u)), (ushort)c.V0);
            c.A0 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 30u))));
            c.RA = 2149345876u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0u - c.V0;
            c.V1 = psMem.ReadU16((uint)((c.S0 + 2u)));
            c.V0 = (uint)(((int)c.V0 >> 12));
            c.V1 = c.V1 + c.V0;
            psMem.WriteU16((uint)((c.S0 + 2u)), (ushort)c.V1);
            c.A0 = (uint)((short)psMem.ReadU16((uint)((c.S1 + 30u))));
            c.RA = 2149345912u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0u - c.V0;
            c.V1 = psMem.ReadU16((uint)((c.S0 + 6u)));
            c.V0 = (uint)(((int)c.V0 >> 12));
            c.V1 = c.V1 + c.V0;
            psMem.WriteU16((uint)((c.S0 + 6u)), (ushort)c.V1);
        }
        c.A0 = 1579u;
        c.RA = 2149345944u;
        PlaySfxPositional_nz0(c, m);
        goto l_801ADCE8;
    // Moves the record with MoveEntity_nz0, adds 10240 to the word at offset 12 on every call, and
    // counts down halfword 130, the field the six-attempt loop fills from its byte table. When its
    // low 16 bits reach zero, a child of id 2 with halfword 48 = 0 is spawned and this record is
    // destroyed. A stored 0 wraps to 65535 first.
    l_801ADBFC:;
        c.RA = 2149345960u;
        MoveEntity_nz0(c, m);
        c.V0 = psMem.ReadU32((uint)((c.S1 + 12u)));
        c.V1 = psMem.ReadU16((uint)((c.S1 + 130u)));
        c.V0 = c.V0 + 10240u;
        c.V1 = c.V1 - 1u;
        psMem.WriteU16((uint)((c.S1 + 130u)), (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            psMem.WriteU32((uint)((c.S1 + 12u)), c.V0);
            goto l_801AD388;
        }
        psMem.WriteU32((uint)((c.S1 + 12u)), c.V0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149346008u;
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149346032u;
            Dispatcher.Call(c, m, 2149301184u);
            psMem.WriteU16((uint)((c.S0 + 48u)), (ushort)0);
        }
    // Shared end for the last two blocks: destroys this record before the restore.
    l_801ADCE8:;
        c.A0 = c.S1;
        c.RA = 2149346044u;
        DestroyEntity_nz0(c, m);
    // Restores RA and S0 to S5 from SP + 16 to SP + 40 and releases 48 bytes of stack.
    l_801AD388:;
        c.RA = psMem.ReadU32((uint)((c.SP + 40u)));
        c.S5 = psMem.ReadU32((uint)((c.SP + 36u)));
        c.S4 = psMem.ReadU32((uint)((c.SP + 32u)));
        c.S3 = psMem.ReadU32((uint)((c.SP + 28u)));
        c.S2 = psMem.ReadU32((uint)((c.SP + 24u)));
        c.S1 = psMem.ReadU32((uint)((c.SP + 20u)));
        c.S0 = psMem.ReadU32((uint)((c.SP + 16u)));
        c.SP = c.SP + 48u;
        return;
    }
}
