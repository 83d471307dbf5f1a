/*
 * Per-frame update routines that work on an entity record whose address arrives in A0, with
 * CpuContext holding register values and PSMemory holding memory. Every routine except
 * ChairSitCheck saves the registers it uses in a stack frame, and most of them branch on a 16-bit
 * step at entity+0x2C. EntityConfessionalBlades makes four attempts to spawn children. It then
 * slides the high half of its 32-bit value at +0x0 between limits taken from 6-byte records at
 * 0x80180E00. EntityChair_dai uses ChairSitCheck to compare its position with halfwords at
 * 0x800733DA and 0x800733DE, then walks the first of them toward itself. Several paths end by
 * calling the routine at 0x801C93A0 with the entity in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityConfessionalBlades(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;

        // Reserves a 0x50-byte frame and saves S0–S6 and RA at SP+0x30..0x4C. The exit block
        // restores them from the same slots, so the calls below may clobber these registers.
        c.SP = c.SP - 0x50u;
        p.WriteU32((uint)(c.SP + 0x34u), c.S1);
        // S1 keeps the entity pointer for the whole method because A0 is reused as an argument by
        // the calls.
        c.S1 = c.A0;
        p.WriteU32((uint)(c.SP + 0x4Cu), c.RA);
        p.WriteU32((uint)(c.SP + 0x48u), c.S6);
        p.WriteU32((uint)(c.SP + 0x44u), c.S5);
        p.WriteU32((uint)(c.SP + 0x40u), c.S4);
        p.WriteU32((uint)(c.SP + 0x3Cu), c.S3);
        p.WriteU32((uint)(c.SP + 0x38u), c.S2);
        p.WriteU32((uint)(c.SP + 0x30u), c.S0);
        // Bit 0x100 of the word at +0x34 selects a one-shot path. It allocates in the range
        // 0x8007D858..0x8007EFD8 (A0, A1), creates from this entity with first argument 2, and
        // writes 1 to the copy's +0x30. It then falls out to the destroy label whether or not
        // allocation succeeded.
        c.V0 = p.ReadU32((uint)(c.S1 + 0x34u));
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0u) {
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801C2D20u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            // A zero return means nothing was allocated; the spawn is skipped but this entity
            // still reaches destroy.
            if (c.S0 == 0u) {
                c.A0 = 0x2u;
            } else {
                c.A0 = 0x2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C2D38u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = 0x1u;
                p.WriteU16((uint)(c.S0 + 0x30u), (ushort) c.V0);
            }
        } else {
            // Steps 6 and above go straight to the exit. Lower steps index 32-bit addresses at
            // 0x801BFEE8 + step*4; for example, step 3 reads 0x801BFEF4.
            c.V1 = p.ReadU16((uint)(c.S1 + 0x2Cu));
            c.V0 = (uint)(c.V1 < 0x6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto loc_801C2FC4;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32((uint)(c.At - 0x118u));
            // The loaded address is matched against the six labels below. Any other value is
            // handed to Dispatcher.Call and the method returns directly.
            switch (c.V0) {
                case 0x801C2D70u: goto loc_801C2D70;
                case 0x801C2E58u: goto loc_801C2E58;
                case 0x801C2EA4u: goto loc_801C2EA4;
                case 0x801C2F00u: goto loc_801C2F00;
                case 0x801C2F5Cu: goto loc_801C2F5C;
                case 0x801C2FC4u: goto loc_801C2FC4;
                default: {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Set-up path: calls InitializeEntity_dai with A0 = 0x801809D4. The +0x30 parameter,
            // kept in S2, is then added to the halfword at +0x56.
            loc_801C2D70:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9D4u;
            c.RA = 0x801C2D80u;
            InitializeEntity_dai(c, m);
            c.S2 = p.ReadU16((uint)(c.S1 + 0x30u));
            c.V0 = p.ReadU16((uint)(c.S1 + 0x56u));
            c.V1 = 0x9Eu;
            p.WriteU16((uint)(c.S1 + 0x24u), (ushort) c.V1);
            c.V0 = c.V0 + c.S2;
            p.WriteU16((uint)(c.S1 + 0x56u), (ushort) c.V0);
            // S2*6 is computed as ((S2<<1)+S2)<<1; for S2 = 3 that is 18, so the record starts at
            // 0x80180E12. Its halfwords at offsets 0 and 2 become +0x2 and +0x6, and the one at
            // offset 4 is a limit used later.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = p.ReadU16((uint)(c.At + 0xE00u));
            p.WriteU16((uint)(c.S1 + 0x2u), (ushort) c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16((uint)(c.At + 0xE02u));
            p.WriteU16((uint)(c.S1 + 0x6u), (ushort) c.V0);
            // Parameter 4 writes step 3; any other parameter writes step 1. The halfword at +0x80
            // is set to 0x80.
            c.V0 = 0x4u;
            if (c.S2 != c.V0) {
                c.V0 = 0x1u;
            } else {
                c.V0 = 0x1u;
                c.V0 = 0x3u;
            }
            p.WriteU16((uint)(c.S1 + 0x2Cu), (ushort) c.V0);
            c.V0 = 0x80u;
            p.WriteU16((uint)(c.S1 + 0x80u), (ushort) c.V0);
            // S3 counts attempts, not successes, so the loop always ends after four tries even
            // when nothing can be allocated. A0 is reloaded from S4 each pass because the calls
            // overwrite it.
            c.S3 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 0x27A8u;
            c.S6 = 0x4u;
            c.S5 = 0x1u;
            c.A0 = c.S4;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S4 + 0x1780u;
                c.RA = 0x801C2E08u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S3 = c.S3 + 0x1u;
                } else {
                    c.S3 = c.S3 + 0x1u;
                    c.A0 = 0x25u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C2E24u;
                    CreateEntityFromEntity_dai(c, m);
                    // Children are created from this entity with first argument 0x25, and only
                    // when the parent parameter is 4 does each child get 1 at its +0x30.
                    if (c.S2 != c.S6) {
                        // The S3 < 4 test is produced on every path so spawnCountCheck can read V0
                        // whichever branch ran.
                        c.V0 = (uint)((int)c.S3 < 0x4 ? 1 : 0);
                        goto spawnCountCheck;
                    }
                    c.V0 = (uint)((int)c.S3 < 0x4 ? 1 : 0);
                    p.WriteU16((uint)(c.S0 + 0x30u), (ushort) c.S5);
                }
                c.V0 = (uint)((int)c.S3 < 0x4 ? 1 : 0);
                spawnCountCheck:
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S4;
            }
            c.A0 = c.S4;
            // Calls the function pointer stored at 0x8003C7DC with A0 = 0x655, then exits.
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32((uint)(c.V0 - 0x3824u));
            c.A0 = 0x655u;
            c.RA = 0x801C2E50u;
            Dispatcher.Call(c, m, c.V0);
            goto loc_801C2FC4;
            loc_801C2E58:
            c.V1 = 0xFFFD0000u;
            c.V1 = c.V1 | 0x8000u;
            c.V0 = p.ReadU32((uint)(c.S1 + 0x0u));
            c.S2 = p.ReadU16((uint)(c.S1 + 0x30u));
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S1 + 0x0u), c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // Once +0x2 drops below the record's offset-4 limit, A1 carries that limit so
            // applyStep clamps +0x2 to it exactly. SetStep_dai then receives 2.
            c.V1 = (uint)(short)p.ReadU16((uint)(c.At + 0xE04u));
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x2u));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A1 = c.V1;
                goto loc_801C2FC4;
            }
            c.A1 = c.V1;
            c.A0 = 0x2u;
            goto applyStep;
            loc_801C2EA4:
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x80u));
            if (c.V0 != 0u) {
                c.V1 = c.V0;
                goto countDown;
            }
            c.V1 = c.V0;
            c.V1 = 0x20000u;
            c.V1 = c.V1 | 0x8000u;
            c.V0 = p.ReadU32((uint)(c.S1 + 0x0u));
            c.S2 = p.ReadU16((uint)(c.S1 + 0x30u));
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S1 + 0x0u), c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 1;
            c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x2u));
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)p.ReadU16((uint)(c.At + 0xE00u));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                goto destroy;
            }
            goto loc_801C2FC4;
            loc_801C2F00:
            c.V1 = 0x30000u;
            c.V1 = c.V1 | 0x8000u;
            c.V0 = p.ReadU32((uint)(c.S1 + 0x0u));
            c.S2 = p.ReadU16((uint)(c.S1 + 0x30u));
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S1 + 0x0u), c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)p.ReadU16((uint)(c.At + 0xE04u));
            c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x2u));
            c.A1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 0x4u;
                goto loc_801C2FC4;
            }
            c.A0 = 0x4u;
            // Shared clamp tail, where A1 holds the limit and A0 the step. +0x80 is reloaded with
            // 0x60, so the 0x801C2EA4 and 0x801C2F5C paths wait 96 calls before moving back.
            applyStep:
            c.V0 = 0x60u;
            p.WriteU16((uint)(c.S1 + 0x2u), (ushort) c.A1);
            p.WriteU16((uint)(c.S1 + 0x80u), (ushort) c.V0);
            c.RA = 0x801C2F54u;
            SetStep_dai(c, m);
            goto loc_801C2FC4;
            loc_801C2F5C:
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x80u));
            if (c.V0 == 0u) {
                c.V1 = c.V0;
                goto retract;
            }
            c.V1 = c.V0;
            countDown:
            c.V0 = c.V1 - 0x1u;
            p.WriteU16((uint)(c.S1 + 0x80u), (ushort) c.V0);
            goto loc_801C2FC4;
            retract:
            c.V1 = 0xFFFC0000u;
            c.V1 = c.V1 | 0x8000u;
            c.V0 = p.ReadU32((uint)(c.S1 + 0x0u));
            c.S2 = p.ReadU16((uint)(c.S1 + 0x30u));
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S1 + 0x0u), c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 1;
            c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 0x2u));
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)p.ReadU16((uint)(c.At + 0xE00u));
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u) {
                goto loc_801C2FC4;
            }
        }
        // Calls 0x801C93A0 with this entity in A0; reached by the 0x100 flag path and by both
        // return paths.
        destroy:
        c.A0 = c.S1;
        c.RA = 0x801C2FC4u;
        Dispatcher.Call(c, m, 0x801C93A0u);
        loc_801C2FC4:
        c.RA = p.ReadU32((uint)(c.SP + 0x4Cu));
        c.S6 = p.ReadU32((uint)(c.SP + 0x48u));
        c.S5 = p.ReadU32((uint)(c.SP + 0x44u));
        c.S4 = p.ReadU32((uint)(c.SP + 0x40u));
        c.S3 = p.ReadU32((uint)(c.SP + 0x3Cu));
        c.S2 = p.ReadU32((uint)(c.SP + 0x38u));
        c.S1 = p.ReadU32((uint)(c.SP + 0x34u));
        c.S0 = p.ReadU32((uint)(c.SP + 0x30u));
        c.SP = c.SP + 0x50u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityConfessionalBladeDebris(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;

        c.SP = c.SP - 0x18u;
        p.WriteU32((uint)(c.SP + 0x10u), c.S0);
        c.S0 = c.A0;
        p.WriteU32((uint)(c.SP + 0x14u), c.RA);
        // When the step at +0x2C is 0, set-up runs: InitializeEntity_dai with A0 = 0x801809D4,
        // +0x56 = 0x2A, +0x24 = 0x9E, and bit 0x4 set in the byte at +0x19.
        c.V0 = p.ReadU16((uint)(c.S0 + 0x2Cu));
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9D4u;
            c.RA = 0x801C3020u;
            InitializeEntity_dai(c, m);
            c.V0 = 0x2Au;
            p.WriteU16((uint)(c.S0 + 0x56u), (ushort) c.V0);
            c.V0 = 0x9Eu;
            p.WriteU16((uint)(c.S0 + 0x24u), (ushort) c.V0);
            c.V0 = p.ReadU8((uint)(c.S0 + 0x19u));
            c.V1 = p.ReadU16((uint)(c.S0 + 0x30u));
            c.V0 = c.V0 | 0x4u;
            // The +0x30 parameter picks the sign of the word at +0x8. Zero gives -(r<<8 + 0x4000)
            // and non-zero gives +(r<<8 + 0x4000), where r is Random_dai's result; r = 0x10 gives
            // magnitude 0x5000.
            if (c.V1 == 0u) {
                p.WriteU8((uint)(c.S0 + 0x19u), (byte) c.V0);
            } else {
                p.WriteU8((uint)(c.S0 + 0x19u), (byte) c.V0);
                c.RA = 0x801C304Cu;
                Random_dai(c, m);
                c.V0 = c.V0 << 8;
                c.V0 = c.V0 + 0x4000u;
                goto storeVelocityX;
            }
            c.RA = 0x801C3060u;
            Random_dai(c, m);
            c.V0 = c.V0 << 8;
            c.V0 = c.V0 + 0x4000u;
            c.V0 = 0u - c.V0;
            storeVelocityX:
            p.WriteU32((uint)(c.S0 + 0x8u), c.V0);
            // +0xC starts at 0xFFFF0000 minus a second random value shifted left by 8.
            c.RA = 0x801C3074u;
            Random_dai(c, m);
            c.V0 = c.V0 << 8;
            c.V1 = 0xFFFF0000u;
            c.V1 = c.V1 - c.V0;
            p.WriteU32((uint)(c.S0 + 0xCu), c.V1);
            // The lifetime at +0x80 is (r & 0x3F) + 0x10, so it lies in 0x10..0x4F (16..79).
            c.RA = 0x801C3088u;
            Random_dai(c, m);
            c.V0 = c.V0 & 0x3Fu;
            c.V0 = c.V0 + 0x10u;
            p.WriteU16((uint)(c.S0 + 0x80u), (ushort) c.V0);
        }
        c.RA = 0x801C309Cu;
        // After MoveEntity_dai, each call adds 0x2000 to +0xC. The halfword at +0x1E changes by
        // 0x20: upward when +0x30 is non-zero, downward when it is zero.
        MoveEntity_dai(c, m);
        c.V0 = p.ReadU32((uint)(c.S0 + 0xCu));
        c.V1 = p.ReadU16((uint)(c.S0 + 0x30u));
        c.V0 = c.V0 + 0x2000u;
        if (c.V1 == 0u) {
            p.WriteU32((uint)(c.S0 + 0xCu), c.V0);
        } else {
            p.WriteU32((uint)(c.S0 + 0xCu), c.V0);
            c.V0 = p.ReadU16((uint)(c.S0 + 0x1Eu));
            c.V0 = c.V0 + 0x20u;
            goto storeRotation;
        }
        c.V0 = p.ReadU16((uint)(c.S0 + 0x1Eu));
        c.V0 = c.V0 - 0x20u;
        storeRotation:
        p.WriteU16((uint)(c.S0 + 0x1Eu), (ushort) c.V0);
        // Only the low 16 bits of the decremented lifetime are tested (the <<16). Starting from a
        // set-up value of 0x10..0x4F, the entity reaches 0x801C93A0 after that many calls.
        c.V0 = p.ReadU16((uint)(c.S0 + 0x80u));
        c.V0 = c.V0 - 0x1u;
        p.WriteU16((uint)(c.S0 + 0x80u), (ushort) c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 0x801C30F0u;
            Dispatcher.Call(c, m, 0x801C93A0u);
        }
        c.RA = p.ReadU32((uint)(c.SP + 0x14u));
        c.S0 = p.ReadU32((uint)(c.SP + 0x10u));
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChairSitCheck(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;

        // Leaf routine with no frame; the result is left in V0. It returns 0 unless the halfword
        // at 0x80097490 equals 0x1000.
        c.V1 = 0x80090000u;
        c.V1 = p.ReadU16((uint)(c.V1 + 0x7490u));
        c.V0 = 0x1000u;
        if (c.V1 != c.V0) {
            c.V0 = 0x0u;
            return;
        }
        c.V0 = 0x0u;
        // Window test on entity+0x6 minus [0x800733DE]: adding 4 and masking to 16 bits maps -4..4
        // onto 0..8, which the unsigned < 9 accepts. A difference of 3 gives 7 and passes; -5
        // gives 0xFFFF and fails.
        c.V0 = p.ReadU16((uint)(c.A0 + 0x6u));
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU16((uint)(c.V1 + 0x33DEu));
        c.A0 = p.ReadU16((uint)(c.A0 + 0x2u));
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 0x4u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU16((uint)(c.V1 + 0x33DAu));
        c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
        if (c.V0 != 0u) {
            // The same window is applied to entity+0x2 against [0x800733DA]; V0 ends as 1 only
            // when both pass.
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.V0 = 0x0u;
            return;
        }
        c.V0 = c.A0 + 0x4u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityChair_dai(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;

        c.SP = c.SP - 0x18u;
        p.WriteU32((uint)(c.SP + 0x10u), c.S0);
        c.S0 = c.A0;
        p.WriteU32((uint)(c.SP + 0x14u), c.RA);
        // Prints the signed halfwords at +0x2 and +0x6 via SoTN_main.FntPrint, with the format at
        // 0x801BFF00, before dispatch on every call.
        c.A1 = (uint)(short)p.ReadU16((uint)(c.S0 + 0x2u));
        c.A2 = (uint)(short)p.ReadU16((uint)(c.S0 + 0x6u));
        c.A0 = 0x801C0000u;
        c.A0 = c.A0 - 0x100u;
        c.RA = 0x801C318Cu;
        SoTN_main.FntPrint(c, m);
        // Steps 5 and above skip dispatch and only run the tail with A0 = 0. Lower steps jump
        // through the addresses at 0x801BFF10 + step*4.
        c.V1 = p.ReadU16((uint)(c.S0 + 0x2Cu));
        c.V0 = (uint)(c.V1 < 0x5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32((uint)(c.At - 0xF0u));
            switch (c.V0) {
                case 0x801C31B8u: goto loc_801C31B8;
                case 0x801C3258u: goto loc_801C3258;
                case 0x801C3294u: goto loc_801C3294;
                case 0x801C32F8u: goto loc_801C32F8;
                case 0x801C3368u: goto loc_801C3368;
                default: {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Set-up: InitializeEntity_dai with A0 = 0x8018098C. With no bit of 0xFF00 set in
            // +0x30, nothing is spawned and the step is not written here.
            loc_801C31B8:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x98Cu;
            c.RA = 0x801C31C8u;
            InitializeEntity_dai(c, m);
            c.V1 = p.ReadU16((uint)(c.S0 + 0x30u));
            c.V0 = c.V1 & 0xFF00u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 0x100u;
                goto clearArg;
            }
            c.V0 = c.V1 & 0x100u;
            if (c.V0 == 0u) {
                // A1 = S0+0xBC places the entity created with first argument 0x23 right after this
                // record. The writes at +0xBE, +0xC2 and +0xEC land at its +0x2, +0x6 and +0x30.
                // Bit 0x100 gives 0xB0 and parameter 0; bit 0x200, checked only if 0x100 is clear,
                // gives 0x40 and parameter 1.
                c.A1 = c.S0 + 0xBCu;
            } else {
                c.A1 = c.S0 + 0xBCu;
                c.A0 = 0x23u;
                c.RA = 0x801C31ECu;
                CreateEntityFromCurrentEntity_dai(c, m);
                c.V0 = 0xB0u;
                p.WriteU16((uint)(c.S0 + 0xBEu), (ushort) c.V0);
                c.V0 = 0x80u;
                p.WriteU16((uint)(c.S0 + 0xC2u), (ushort) c.V0);
                p.WriteU16((uint)(c.S0 + 0xECu), (ushort) 0);
                goto rollFlip;
            }
            c.V0 = c.V1 & 0x200u;
            if (c.V0 == 0u) {
                c.A0 = 0u;
                goto animate;
            }
            c.A0 = 0u;
            c.A0 = 0x23u;
            c.RA = 0x801C3218u;
            CreateEntityFromCurrentEntity_dai(c, m);
            c.V0 = 0x40u;
            p.WriteU16((uint)(c.S0 + 0xBEu), (ushort) c.V0);
            c.V0 = 0x80u;
            p.WriteU16((uint)(c.S0 + 0xC2u), (ushort) c.V0);
            c.V0 = 0x1u;
            p.WriteU16((uint)(c.S0 + 0xECu), (ushort) c.V0);
            rollFlip:
            c.RA = 0x801C3238u;
            Random_dai(c, m);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u) {
                c.A0 = 0u;
                goto animate;
            }
            c.A0 = 0u;
            c.V0 = p.ReadU16((uint)(c.S0 + 0xECu));
            c.V0 = c.V0 | 0x100u;
            p.WriteU16((uint)(c.S0 + 0xECu), (ushort) c.V0);
            goto animate;
            loc_801C3258:
            c.A0 = c.S0;
            c.RA = 0x801C3260u;
            ChairSitCheck(c, m);
            if (c.V0 == 0u) {
                c.V0 = 0xAu;
                goto clearArg;
            }
            c.V0 = 0xAu;
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2EFCu), c.V0);
            c.V0 = 0x1000u;
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2EF4u), c.V0);
            c.V0 = p.ReadU8((uint)(c.S0 + 0x30u));
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2F34u), c.V0);
            c.V0 = p.ReadU16((uint)(c.S0 + 0x2Cu));
            c.V0 = c.V0 + 0x1u;
            goto storeStep;
            loc_801C3294:
            c.V0 = p.ReadU8((uint)(c.S0 + 0x30u));
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33DAu;
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2F34u), c.V0);
            c.V0 = p.ReadU16((uint)(c.S0 + 0x2u));
            c.A0 = p.ReadU16((uint)(c.A1 + 0x0u));
            c.V0 = c.V0 - c.A0;
            // <<16 followed by an arithmetic >>16 sign-extends the difference so wrap-around
            // compares correctly.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 <= 0) {
                c.V0 = c.A0 + 0x1u;
            } else {
                c.V0 = c.A0 + 0x1u;
                p.WriteU16((uint)(c.A1 + 0x0u), (ushort) c.V0);
            }
            if ((int)c.V1 < 0) {
                c.V0 = p.ReadU16((uint)(c.A1 + 0x0u));
                c.V0 = c.V0 - 0x1u;
                p.WriteU16((uint)(c.A1 + 0x0u), (ushort) c.V0);
            }
            if (c.V1 != 0u) {
                c.A0 = 0u;
                goto animate;
            }
            c.A0 = 0u;
            c.V0 = p.ReadU16((uint)(c.S0 + 0x2Cu));
            c.V0 = c.V0 + 0x1u;
            goto storeStep;
            loc_801C32F8:
            c.V0 = p.ReadU8((uint)(c.S0 + 0x30u));
            c.V1 = 0x80070000u;
            // When the halfword at 0x8007342A is negative and +0x30 has any bit of 0xFF00 set, a
            // step of exactly 1 at S0+0xE8 is raised to 2. In either case this entity's step then
            // advances.
            c.V1 = (uint)(short)p.ReadU16((uint)(c.V1 + 0x342Au));
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2F34u), c.V0);
            if ((int)c.V1 < 0) {
                c.V0 = p.ReadU16((uint)(c.S0 + 0x30u));
                c.V0 = c.V0 & 0xFF00u;
                if (c.V0 == 0u) {
                    c.V0 = 0x1u;
                } else {
                    c.V0 = 0x1u;
                    c.V1 = p.ReadU16((uint)(c.S0 + 0xE8u));
                    if (c.V1 == c.V0) {
                        c.V0 = p.ReadU16((uint)(c.S0 + 0xE8u));
                        c.V0 = c.V0 + 0x1u;
                        p.WriteU16((uint)(c.S0 + 0xE8u), (ushort) c.V0);
                    }
                }
                c.V0 = p.ReadU16((uint)(c.S0 + 0x2Cu));
                c.V0 = c.V0 + 0x1u;
                p.WriteU16((uint)(c.S0 + 0x2Cu), (ushort) c.V0);
            }
            // Unless the word at 0x80073404 equals 0x40000, the step is reset to 1, overriding any
            // advance just made.
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32((uint)(c.V1 + 0x3404u));
            c.V0 = 0x40000u;
            goto compareState;
            loc_801C3368:
            c.V0 = p.ReadU8((uint)(c.S0 + 0x30u));
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32((uint)(c.V1 + 0x3404u));
            c.At = 0x80070000u;
            p.WriteU32((uint)(c.At + 0x2F34u), c.V0);
            c.V0 = 0x40000u;
            compareState:
            if (c.V1 == c.V0) {
                c.V0 = 0x1u;
                goto clearArg;
            }
            c.V0 = 0x1u;
            storeStep:
            p.WriteU16((uint)(c.S0 + 0x2Cu), (ushort) c.V0);
        }
        clearArg:
        c.A0 = 0u;
        // Common tail: calls the function pointer at 0x8003C7C4 with A1 = 0 and A0 = 0, the value
        // every path here leaves.
        animate:
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32((uint)(c.V0 - 0x383Cu));
        c.A1 = 0u;
        c.RA = 0x801C33A4u;
        Dispatcher.Call(c, m, c.V0);
        c.RA = p.ReadU32((uint)(c.SP + 0x14u));
        c.S0 = p.ReadU32((uint)(c.SP + 0x10u));
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B81E8_dai(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;

        c.SP = c.SP - 0x18u;
        p.WriteU32((uint)(c.SP + 0x10u), c.S0);
        c.S0 = c.A0;
        p.WriteU32((uint)(c.SP + 0x14u), c.RA);
        // Survives only while the record addressed by the word at +0x8C has step 4. Otherwise it
        // calls 0x801C93A0 with itself still in A0 and returns without the tail call.
        c.V0 = p.ReadU32((uint)(c.S0 + 0x8Cu));
        c.V1 = p.ReadU16((uint)(c.V0 + 0x2Cu));
        c.V0 = 0x4u;
        if (c.V1 != c.V0) {
            c.RA = 0x801C33E8u;
            Dispatcher.Call(c, m, 0x801C93A0u);
        } else {
            // Own step 0 runs set-up, 1 moves, and any other value only runs the tail.
            c.V1 = p.ReadU16((uint)(c.S0 + 0x2Cu));
            if (c.V1 == 0u) {
                c.V0 = 0x1u;
            } else {
                c.V0 = 0x1u;
                if (c.V1 == c.V0) {
                    c.A0 = 0u;
                    goto move;
                }
                c.A0 = 0u;
                goto animate;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x98Cu;
            c.RA = 0x801C3420u;
            InitializeEntity_dai(c, m);
            // Set-up: the halfword at +0x14 picks +0x8 (0x4000 when zero, 0xFFFFC000 otherwise)
            // and is then cleared. It also sets +0xC = 0xFFFFA000, +0x54 = 0x8003, +0x5A = 0x20,
            // +0x16 = 0x819F and +0x4C = 0x80180E8C.
            c.V1 = p.ReadU16((uint)(c.S0 + 0x14u));
            c.V0 = 0xFFFF8003u;
            p.WriteU16((uint)(c.S0 + 0x54u), (ushort) c.V0);
            c.V0 = 0xFFFFA000u;
            p.WriteU32((uint)(c.S0 + 0xCu), c.V0);
            c.V0 = 0x4000u;
            if (c.V1 == 0u) {
                p.WriteU32((uint)(c.S0 + 0x8u), c.V0);
            } else {
                p.WriteU32((uint)(c.S0 + 0x8u), c.V0);
                c.V0 = 0xFFFFC000u;
                p.WriteU32((uint)(c.S0 + 0x8u), c.V0);
            }
            c.V1 = p.ReadU16((uint)(c.S0 + 0x6u));
            c.V0 = 0x20u;
            p.WriteU16((uint)(c.S0 + 0x5Au), (ushort) c.V0);
            c.V0 = 0x819Fu;
            p.WriteU16((uint)(c.S0 + 0x16u), (ushort) c.V0);
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 0xE8Cu;
            p.WriteU32((uint)(c.S0 + 0x4Cu), c.V0);
            c.V0 = p.ReadU32((uint)(c.S0 + 0x8u));
            p.WriteU16((uint)(c.S0 + 0x50u), (ushort) 0);
            p.WriteU16((uint)(c.S0 + 0x52u), (ushort) 0);
            p.WriteU16((uint)(c.S0 + 0x14u), (ushort) 0);
            // Lowers +0x6 by 0x10 and offsets +0x0 by +0x8 << 5. 0x4000 << 5 = 0x80000 moves the
            // high half by +8; 0xFFFFC000 << 5 = 0xFFF80000 moves it by -8.
            c.V1 = c.V1 - 0x10u;
            p.WriteU16((uint)(c.S0 + 0x6u), (ushort) c.V1);
            c.V1 = p.ReadU32((uint)(c.S0 + 0x0u));
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S0 + 0x0u), c.V0);
            goto clearArg;
            move:
            c.V0 = p.ReadU32((uint)(c.S0 + 0x0u));
            c.V1 = p.ReadU32((uint)(c.S0 + 0x8u));
            c.V0 = c.V0 + c.V1;
            p.WriteU32((uint)(c.S0 + 0x0u), c.V0);
            c.V0 = p.ReadU32((uint)(c.S0 + 0x4u));
            c.V1 = p.ReadU32((uint)(c.S0 + 0xCu));
            c.A0 = (uint)(short)p.ReadU16((uint)(c.S0 + 0x52u));
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0) {
                p.WriteU32((uint)(c.S0 + 0x4u), c.V0);
            } else {
                p.WriteU32((uint)(c.S0 + 0x4u), c.V0);
                c.A0 = c.S0;
                c.RA = 0x801C34C8u;
                Dispatcher.Call(c, m, 0x801C93A0u);
                goto epilogue;
            }
            clearArg:
            c.A0 = 0u;
            animate:
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32((uint)(c.V0 - 0x383Cu));
            c.A1 = 0u;
            c.RA = 0x801C34E8u;
            Dispatcher.Call(c, m, c.V0);
        }
        epilogue:
        c.RA = p.ReadU32((uint)(c.SP + 0x14u));
        c.S0 = p.ReadU32((uint)(c.SP + 0x10u));
        c.SP = c.SP + 0x18u;
    }
}
