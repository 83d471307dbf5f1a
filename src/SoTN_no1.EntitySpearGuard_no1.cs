/*
 * Advances one entity's state machine per call, working on emulated CPU registers in CpuContext
 * and on memory through PSMemory at fixed offsets from the entity address passed in A0. The
 * halfword at +44 is the step. Before dispatch, two halfwords are mirrored onto a companion record
 * 188 bytes further on unless the word at +144 is set; for steps below 12, bit 0x100 of the word
 * at +52 destroys that companion and calls SetStep_no1 with 12. The step then indexes a 13-entry
 * address table whose entries jump to behavior blocks. These blocks animate through
 * AnimateEntity_no1, change step through SetStep_no1 or direct writes to +44, keep a signed value
 * at +8 that drifts back toward zero, and spawn children through AllocEntity_no1 and
 * CreateEntityFromCurrentEntity_no1. Blocks placed after the first exit are reached only through
 * the same table, work on records addressed by S0 or S1, and leave through their own exits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_no1 {
    /// <summary>
    /// Takes the entity's base address in A0 and moves it into S0, which the step blocks use as the
    /// entity pointer. RA and S0 to S3 are saved in a 40-byte frame on the emulated stack so the
    /// nested calls can reuse those registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpearGuard_no1(CpuContext c, IMemory m) {
        // The cast requires the IMemory argument to be a PSMemory; any other implementation throws
        // InvalidCastException before the stack pointer moves.
        var mem = (PSMemory)m;
        c.SP -= 40u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // S0 is stored to the frame on the line above before A0 replaces it, so the caller's value
        // can be restored at exit.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        // A zero step skips the companion sync. S2 is set in both branches so every later block
        // can address the companion record that starts 188 bytes past the entity.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 == 0x0u) {
            c.S2 = c.S0 + 188u;
        }
        else {
            c.S2 = c.S0 + 188u;
            c.V0 = mem.ReadU32(c.S0 + 144u);
            // While the word at +144 is zero, +64 and +66 are copied to +252 and +254, which are
            // +64 and +66 of the companion at S2. The block at L_801D3F8C sets +144 to 1 while it
            // writes its own values there and clears it afterwards, so this copy leaves those
            // values alone in the meantime.
            if (c.V0 == 0x0u) {
                c.V0 = mem.ReadU16(c.S0 + 64u);
                c.V1 = mem.ReadU16(c.S0 + 66u);
                mem.WriteU16(c.S0 + 252u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 254u, (ushort)(c.V1));
            }
            // The step is read again because V0 was reused in the branch above, and the range test
            // below needs the raw halfword.
            c.V0 = mem.ReadU16(c.S0 + 44u);
        }
        // Only steps 0 to 11 can be forced. When bit 0x100 of the word at +52 is set, the
        // companion is destroyed, SetStep_no1 receives 12, and +124 = 0x40 and +108 = 0x7F load
        // the two countdowns used by the block at L_801D4190.
        c.V0 = ((c.V0 < 12u) ? (1u) : (0u));
        if (c.V0 != 0x0u) {
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V0 = (c.V0 & 0x100u);
            if (c.V0 != 0x0u) {
                c.A0 = c.S2;
                c.RA = 0x801D3AF0u;
                DestroyEntity_no1(c, m);
                c.A0 = 0xCu;
                c.RA = 0x801D3AF8u;
                SetStep_no1(c, m);
                c.V0 = 0x40u;
                mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
                c.V0 = 0x8u;
                mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = 0x7Fu;
                mem.WriteU16(c.S0 + 60u, 0);
                mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
            }
        }
        // The step is reloaded after the calls above so the dispatch reads whatever +44 holds now.
        // Values of 13 and above match no table entry and fall straight through to L_Return.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = ((c.V1 < 13u) ? (1u) : (0u));
        if (c.V0 == 0x0u) {
            c.V0 = (c.V1 << 2);
        }
        else {
            c.V0 = (c.V1 << 2);
            // Each table entry is 4 bytes at 0x801B0000 + 19496 + step * 4; for step 3 that is
            // offset 19508.
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 19496u);
            // The word read is matched against block addresses, and each case jumps to the label
            // named after that address. An entry outside the list is handed to the runtime
            // dispatcher as a call to that address, and the method then returns.
            switch (c.V0) {
                case 0x801D3B40u: goto L_801D3B40;
                case 0x801D3B90u: goto L_801D3B90;
                case 0x801D3BBCu: goto L_801D3BBC;
                case 0x801D3C54u: goto L_801D3C54;
                case 0x801D3D08u: goto L_801D3D08;
                case 0x801D3DD8u: goto L_801D3DD8;
                case 0x801D3E50u: goto L_801D3E50;
                case 0x801D3F10u: goto L_801D3F10;
                case 0x801D3F8Cu: goto L_801D3F8C;
                case 0x801D4090u: goto L_801D4090;
                case 0x801D4190u: goto L_801D4190;
                case 0x801D4610u: goto L_801D4610;
                case 0x801D464Cu: goto L_801D464C;
                case 0x801D468Cu: goto L_801D468C;
                case 0x801D4700u: goto L_801D4700;
                case 0x801D4810u: goto L_801D4810;
                case 0x801D4A54u: goto L_801D4A54;
                case 0x801D4B14u: goto L_801D4B14;
                case 0x801D4B88u: goto L_801D4B88;
                case 0x801D4CECu: goto L_801D4CEC;
                case 0x801D4D30u: goto L_801D4D30;
                case 0x801D4D78u: goto L_801D4D78;
                case 0x801D4DD0u: goto L_801D4DD0;
                case 0x801D4DF8u: goto L_801D4DF8;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            // Sets up through InitializeEntity_no1 with the data at 0x80180000 + 2816. It loads
            // the countdown at +128 that L_801D3BBC uses with 0xB0, loads +124 with 0x40 and
            // writes 4 to +18, then creates the companion in the S2 slot with A0 = 0x50.
            L_801D3B40:
            c.A0 = 0x80180000u;
            c.A0 += 2816u;
            c.RA = 0x801D3B50u;
            InitializeEntity_no1(c, m);
            c.A0 = 0x50u;
            c.A1 = c.S2;
            c.V0 = 0xB0u;
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = 0x40u;
            mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
            c.V0 = 0x4u;
            mem.WriteU16(c.S0 + 18u, (ushort)(c.V0));
            // The low two bits of +48 are added to +22; for example, +48 = 6 and +22 = 10 gives 6
            // & 3 = 2 and a new value of 12.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = mem.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 & 0x3u);
            c.V1 = (c.V1 + c.V0);
            mem.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.RA = 0x801D3B88u;
            CreateEntityFromCurrentEntity_no1(c, m);
            goto L_Return;
            // Calls UnkCollisionFunc3_no1 with the data at 0x80180000 + 12396 and moves to step 2
            // only when bit 0 of its result is set. Otherwise the step stays as it is for the next
            // call.
            L_801D3B90:
            c.A0 = 0x80180000u;
            c.A0 += 12396u;
            c.RA = 0x801D3BA0u;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = (c.V0 & 0x1u);
            if (c.V0 == 0x0u) {
                goto L_Return;
            }
            c.A0 = 0x2u;
            c.RA = 0x801D3BB4u;
            SetStep_no1(c, m);
            goto L_Return;
            // Copies the byte at +136 into +20. A1 is 0 when the step is 2 and 1 for any other
            // step: step ^ 2 is zero only for 2, and the unsigned 0 < x test turns any nonzero
            // value into 1.
            L_801D3BBC:
            c.A0 = c.S0;
            c.A1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = mem.ReadU8(c.S0 + 136u);
            c.A1 = (c.A1 ^ 0x2u);
            c.A1 = ((0x0u < c.A1) ? (1u) : (0u));
            mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.RA = 0x801D3BD8u;
            func_us_801D3918_no1(c, m);
            c.RA = 0x801D3BE0u;
            GetDistanceToPlayerY_no1(c, m);
            // This is a signed compare, so a Y distance below 32, negative results included, moves
            // to step 4, passes 0x773 to the routine at 0x801CA21C and zeroes the word at +8.
            c.V0 = (((int)c.V0 < 32) ? (1u) : (0u));
            if (c.V0 != 0x0u) {
                c.A0 = 0x4u;
                c.RA = 0x801D3BF4u;
                SetStep_no1(c, m);
                c.A0 = 0x773u;
                c.RA = 0x801D3BFCu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                mem.WriteU32(c.S0 + 8u, 0x0u);
                goto L_Return;
            }
            c.RA = 0x801D3C0Cu;
            // When the result of 0x801C4458 is below 24 (signed), step 7 is set through the shared
            // exit at L_SetStepClearVelocity, which also zeroes +8.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (((int)c.V0 < 24) ? (1u) : (0u));
            if (c.V0 != 0x0u) {
                c.A0 = 0x7u;
                goto L_SetStepClearVelocity;
            }
            // Otherwise the byte countdown at +128 runs. The & 0xFF makes the test see the stored
            // byte, so 0 decremented becomes 0xFF and does not read as zero.
            c.A0 = 0x7u;
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = (c.V0 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = 0xB0u;
                goto L_Return;
            }
            // At zero the countdown reloads to 0xB0 (176 calls), bit 0 of +136 flips and +8 is
            // negated, so 0x40000 becomes 0xFFFC0000.
            c.V0 = 0xB0u;
            mem.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S0 + 136u);
            c.V1 = mem.ReadU32(c.S0 + 8u);
            c.V0 = (c.V0 ^ 0x1u);
            c.V1 = (0x0u - c.V1);
            mem.WriteU8(c.S0 + 136u, (byte)(c.V0));
            mem.WriteU32(c.S0 + 8u, c.V1);
            goto L_Return;
            // Keeps the step between 4 and 5 with a gap, writing +44 directly and zeroing +8 on
            // each switch. At step 4 a 0x801C4458 result below 100 switches to 5; at step 5 a
            // result of 121 or more switches back to 4. A result of 110 leaves either step
            // unchanged.
            L_801D3C54:
            c.RA = 0x801D3C5Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.A0 = c.V0;
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 0x4u;
            if (c.V1 != c.V0) {
                c.V0 = 0x5u;
            }
            else {
                c.V0 = 0x5u;
                c.V0 = (((int)c.A0 < 100) ? (1u) : (0u));
                if (c.V0 == 0x0u) {
                    c.V0 = 0x5u;
                }
                else {
                    c.V0 = 0x5u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    mem.WriteU32(c.S0 + 8u, 0x0u);
                    // The step is reread after the switch to 5 so the next test sees 5. Because
                    // the value is under 100, it cannot also reach 121 and switch back to 4 in the
                    // same call.
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                }
                c.V0 = 0x5u;
            }
            if (c.V1 != c.V0) {
                c.V0 = (((int)c.A0 < 121) ? (1u) : (0u));
            }
            else {
                c.V0 = (((int)c.A0 < 121) ? (1u) : (0u));
                if (c.V0 != 0x0u) {
                    c.V0 = 0x4u;
                }
                else {
                    c.V0 = 0x4u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    mem.WriteU32(c.S0 + 8u, 0x0u);
                }
            }
            // +20 becomes the inverse of bit 0 of the 0x801C44C8 result. At step 4, +136 takes the
            // low byte of +20; at any other step it takes the inverse of that byte.
            c.RA = 0x801D3CACu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = (c.V0 & 0x1u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (c.V0 ^ 0x1u);
            mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = 0x4u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU8(c.S0 + 20u);
                mem.WriteU8(c.S0 + 136u, (byte)(c.V0));
            }
            else {
                c.V0 = mem.ReadU8(c.S0 + 20u);
                c.V0 = (c.V0 ^ 0x1u);
                mem.WriteU8(c.S0 + 136u, (byte)(c.V0));
            }
            // func_us_801D3918_no1 gets A1 = 2 here. The block at L_801D3BBC passes 0 or 1 and the
            // block at L_801D3DD8 passes 3.
            c.A0 = c.S0;
            c.A1 = 0x2u;
            c.RA = 0x801D3CF0u;
            func_us_801D3918_no1(c, m);
            c.RA = 0x801D3CF8u;
            func_us_801D37A4_no1(c, m);
            c.RA = 0x801D3D00u;
            func_us_801D38E4_no1(c, m);
            goto L_Return;
            // Animates with the data at 0x80180000 + 12208. A zero low byte from AnimateEntity_no1
            // moves to step 4 and passes 0x773 to 0x801CA21C. When bit 0x80 is set and signed +86
            // equals 7, 0x60B is passed and +8 is set to 0x40000 if +20 is nonzero, or to
            // 0xFFFC0000 (-0x40000) if it is zero.
            L_801D3D08:
            c.A0 = 0x80180000u;
            c.A0 += 12208u;
            c.A1 = c.S0;
            c.RA = 0x801D3D18u;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = (c.V1 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = (c.V1 & 0x80u);
            }
            else {
                c.V0 = (c.V1 & 0x80u);
                c.A0 = 0x4u;
                c.RA = 0x801D3D30u;
                SetStep_no1(c, m);
                c.A0 = 0x773u;
                c.RA = 0x801D3D38u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                goto L_WalkDone;
            }
            if (c.V0 == 0x0u) {
                c.V0 = 0x7u;
            }
            else {
                c.V0 = 0x7u;
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86u);
                if (c.V1 == c.V0) {
                    c.A0 = 0x60Bu;
                    c.RA = 0x801D3D60u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    if (c.V0 != 0x0u) {
                        c.V0 = 0x40000u;
                    }
                    else {
                        c.V0 = 0x40000u;
                        c.V0 = 0xFFFC0000u;
                    }
                    mem.WriteU32(c.S0 + 8u, c.V0);
                }
            }
            // With +8 nonzero, the halfwords at offsets 3766 and 3768 of the record whose address
            // is stored at 0x80040000 - 14328 go to +64 and +66 of the companion. Then +8 moves
            // 0x4000 toward zero: 0x40000 reaches zero after 16 calls, and 0xFFFC0000 + 0x4000
            // gives 0xFFFC4000.
            L_WalkDone:
            c.V0 = mem.ReadU32(c.S0 + 8u);
            if (c.V0 == 0x0u) {
                goto L_CheckWall;
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14328u);
            c.V0 = mem.ReadU16(c.V0 + 3766u);
            mem.WriteU16(c.S2 + 64u, (ushort)(c.V0));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14328u);
            c.V0 = mem.ReadU16(c.V0 + 3768u);
            mem.WriteU16(c.S2 + 66u, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 8u);
            if ((int)c.V0 > 0) {
                c.V0 = (c.V0 - 16384u);
                goto L_StoreVelocity;
            }
            c.V0 = (c.V0 + 16384u);
            goto L_StoreVelocity;
            // Sets +20 from 0x801C44C8 as above, calls func_us_801D3918_no1 with A1 = 3 and counts
            // the byte at +124 down. At zero it sets step 8, stores the low byte of a new
            // 0x801C44C8 result at +140 for the next block's animation choice, and zeroes +8.
            L_801D3DD8:
            c.RA = 0x801D3DE0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.A0 = c.S0;
            c.A1 = 0x3u;
            c.V0 = (c.V0 & 0x1u);
            c.V0 = (c.V0 ^ 0x1u);
            mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.RA = 0x801D3DF8u;
            func_us_801D3918_no1(c, m);
            c.V0 = mem.ReadU8(c.S0 + 124u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
            c.V0 = (c.V0 & 0xFFu);
            if (c.V0 == 0x0u) {
                c.A0 = 0x8u;
                c.RA = 0x801D3E1Cu;
                SetStep_no1(c, m);
                c.RA = 0x801D3E24u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
                mem.WriteU8(c.S0 + 140u, (byte)(c.V0));
                mem.WriteU32(c.S0 + 8u, 0x0u);
            }
            // A 0x801C4458 result of 73 or more then sets step 3 and zeroes +8. If +124 also
            // reached zero on this call, SetStep_no1 runs with 8 first and then with 3.
            c.RA = 0x801D3E34u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (((int)c.V0 < 73) ? (1u) : (0u));
            if (c.V0 != 0x0u) {
                c.A0 = 0x3u;
                goto L_Return;
            }
            c.A0 = 0x3u;
            // Shared exit: A0 already holds the step number on arrival, and +8 is zeroed after the
            // call.
            L_SetStepClearVelocity:
            c.RA = 0x801D3E48u;
            SetStep_no1(c, m);
            mem.WriteU32(c.S0 + 8u, 0x0u);
            goto L_Return;
            // Bit 1 of +140, stored by the block at L_801D3DD8, selects the animation data at
            // 0x80180000 + 12340 instead of 12312.
            L_801D3E50:
            c.V0 = mem.ReadU8(c.S0 + 140u);
            c.A0 = 0x80180000u;
            c.A0 += 12312u;
            c.V0 = (c.V0 & 0x2u);
            if (c.V0 != 0x0u) {
                c.A0 = 0x80180000u;
                c.A0 += 12340u;
            }
            c.A1 = c.S0;
            c.RA = 0x801D3E78u;
            AnimateEntity_no1(c, m);
            // The companion copy goes through V1 so that the AnimateEntity_no1 result kept in V0
            // is still there for the tests below.
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14328u);
            c.V1 = mem.ReadU16(c.V1 + 3766u);
            mem.WriteU16(c.S2 + 64u, (ushort)(c.V1));
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14328u);
            c.V1 = mem.ReadU16(c.V1 + 3768u);
            mem.WriteU16(c.S2 + 66u, (ushort)(c.V1));
            c.V1 = c.V0;
            c.V0 = (c.V1 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = (c.V1 & 0x80u);
            }
            else {
                // When the animation returns a zero low byte, step 7 is set. +124 then reloads
                // from the byte table at 0x80180000 + 12048, indexed by the low two bits of the
                // 0x801C19F0 result; a result of 6 selects entry 2.
                c.V0 = (c.V1 & 0x80u);
                c.A0 = 0x7u;
                c.RA = 0x801D3EC0u;
                SetStep_no1(c, m);
                c.RA = 0x801D3EC8u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                c.V0 = (c.V0 & 0x3u);
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = mem.ReadU8(c.At + 12048u);
                mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
                goto L_Return;
            }
            // With bit 0x80 set, 0x60B is passed to 0x801CA21C only when signed +86 is 0x2D or
            // 0x26; any other value returns without the call.
            if (c.V0 == 0x0u) {
                c.V0 = 0x2Du;
                goto L_Return;
            }
            c.V0 = 0x2Du;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 86u);
            if (c.A0 == c.V0) {
                c.V0 = 0x26u;
            }
            else {
                c.V0 = 0x26u;
                if (c.A0 != c.V0) {
                    goto L_Return;
                }
            }
            c.A0 = 0x60Bu;
            c.RA = 0x801D3F08u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
            goto L_Return;
            // 0x60A is passed to 0x801CA21C only when the low five bits of the word at 0x80040000
            // - 13928 are zero, which is one value in 32 of those bits.
            L_801D3F10:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = (c.V0 & 0x1Fu);
            if (c.V0 == 0x0u) {
                c.A0 = 0x60Au;
                c.RA = 0x801D3F30u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
            }
            c.A0 = 0x80180000u;
            c.A0 += 12220u;
            c.A1 = c.S0;
            // On every call while the animation runs, bit 1 of the companion's +60 and bits 0xC000
            // of its +52 are set. When AnimateEntity_no1 returns zero, they are cleared with the
            // masks 0xFFFD and 0xFFFF3FFF (0xFFFF0000 | 0x3FFF), which remove exactly those bits,
            // and step 5 is set.
            c.V0 = mem.ReadU16(c.S2 + 60u);
            c.V1 = mem.ReadU32(c.S2 + 52u);
            c.V0 = (c.V0 | 0x2u);
            c.V1 = (c.V1 | 0xC000u);
            mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
            mem.WriteU32(c.S2 + 52u, c.V1);
            c.RA = 0x801D3F58u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0x0u) {
                c.V0 = 0xFFFF0000u;
                goto L_Return;
            }
            c.V0 = 0xFFFF0000u;
            c.V0 = (c.V0 | 0x3FFFu);
            c.A0 = 0x5u;
            c.V1 = mem.ReadU16(c.S2 + 60u);
            c.A1 = mem.ReadU32(c.S2 + 52u);
            c.V1 = (c.V1 & 0xFFFDu);
            c.A1 = (c.A1 & c.V0);
            mem.WriteU16(c.S2 + 60u, (ushort)(c.V1));
            mem.WriteU32(c.S2 + 52u, c.A1);
            c.RA = 0x801D3F84u;
            SetStep_no1(c, m);
            goto L_Return;
            // Animates with the data at 12252; a zero low byte sets step 4 and passes 0x773. With
            // bit 0x80 set, S1 = byte +80 minus 6. A byte of 9 (S3 = 3) passes 0x770, a byte of 6
            // (S3 = 0) starts the launch below, and a byte of 10 (low byte of S1 = 4) ends it.
            L_801D3F8C:
            c.A0 = 0x80180000u;
            c.A0 += 12252u;
            c.A1 = c.S0;
            c.RA = 0x801D3F9Cu;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = (c.V1 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = (c.V1 & 0x80u);
            }
            else {
                c.V0 = (c.V1 & 0x80u);
                c.A0 = 0x4u;
                c.RA = 0x801D3FB4u;
                SetStep_no1(c, m);
                c.A0 = 0x773u;
                c.RA = 0x801D3FBCu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                goto L_ThrustDone;
            }
            if (c.V0 != 0x0u) {
                c.V0 = mem.ReadU8(c.S0 + 80u);
                c.S1 = (c.V0 - 6u);
                c.S3 = (c.S1 & 0xFFu);
                c.V0 = 0x3u;
                if (c.S3 == c.V0) {
                    c.A0 = 0x770u;
                    c.RA = 0x801D3FF0u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                }
                // At +80 = 6, +8 becomes 0x80000 or 0xFFF80000 depending on +20. The companion's
                // +64 and +66 take the halfwords at offsets 3806 and 3808 of the record pointed to
                // from 0x80040000 - 14328, and bit 1 of its +60 is set. Setting +144 = 1 stops the
                // mirroring at the top of the method.
                if (c.S3 != 0x0u) {
                    c.V1 = (c.S1 & 0xFFu);
                }
                else {
                    c.V1 = (c.S1 & 0xFFu);
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    if (c.V0 != 0x0u) {
                        c.V0 = 0x80000u;
                    }
                    else {
                        c.V0 = 0x80000u;
                        c.V0 = 0xFFF80000u;
                    }
                    mem.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14328u);
                    c.V0 = mem.ReadU16(c.V0 + 3806u);
                    mem.WriteU16(c.S2 + 64u, (ushort)(c.V0));
                    c.V1 = 0x80040000u;
                    c.V1 = mem.ReadU32(c.V1 - 14328u);
                    c.V0 = mem.ReadU16(c.S2 + 60u);
                    c.V1 = mem.ReadU16(c.V1 + 3808u);
                    c.V0 = (c.V0 | 0x2u);
                    mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
                    c.V0 = 0x1u;
                    mem.WriteU16(c.S2 + 66u, (ushort)(c.V1));
                    mem.WriteU32(c.S0 + 144u, c.V0);
                    c.V1 = (c.S1 & 0xFFu);
                }
                // At +80 = 10, the flag at +144 is cleared, the companion's +64 is set to 3 and
                // bit 1 of its +60 is cleared again.
                c.V0 = 0x4u;
                if (c.V1 != c.V0) {
                    c.V1 = 0x3u;
                }
                else {
                    c.V1 = 0x3u;
                    mem.WriteU32(c.S0 + 144u, 0x0u);
                    c.V0 = mem.ReadU16(c.S2 + 60u);
                    mem.WriteU16(c.S2 + 64u, (ushort)(c.V1));
                    c.V0 = (c.V0 & 0xFFFDu);
                    mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
                }
            }
            // +8 then moves 0x8000 toward zero per call, adding 0x8000 when it is negative and
            // 0xFFFF8000 (-0x8000) when positive; 0x80000 reaches zero after 16 calls.
            L_ThrustDone:
            c.V1 = mem.ReadU32(c.S0 + 8u);
            if (c.V1 == 0x0u) {
                goto L_CheckWall;
            }
            if ((int)c.V1 <= 0) {
                c.V0 = 0x8000u;
                goto L_AddDrag;
            }
            c.V0 = 0x8000u;
            c.V0 = 0xFFFF8000u;
            goto L_AddDrag;
            // Animates with the data at 12276, with the same end handling. When bit 0x80 is set
            // and byte +80 is 7, +8 is set to 0x80000 or 0xFFF80000 depending on +20, and 0x689
            // goes to 0x801CA21C. A new entity then comes from AllocEntity_no1 with A0 =
            // 0x80080000 - 22184 and A1 = A0 + 6016; it is set up with A0 = 0x58 and given this
            // entity's address at +124 and a copy of +20.
            L_801D4090:
            c.A0 = 0x80180000u;
            c.A0 += 12276u;
            c.A1 = c.S0;
            c.RA = 0x801D40A0u;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = (c.V1 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = (c.V1 & 0x80u);
            }
            else {
                c.V0 = (c.V1 & 0x80u);
                c.A0 = 0x4u;
                c.RA = 0x801D40B8u;
                SetStep_no1(c, m);
                c.A0 = 0x773u;
                c.RA = 0x801D40C0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                goto L_LungeDone;
            }
            if (c.V0 != 0x0u) {
                c.V0 = mem.ReadU8(c.S0 + 80u);
                c.S1 = (c.V0 - 7u);
                c.V0 = (c.S1 & 0xFFu);
                if (c.V0 == 0x0u) {
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    if (c.V0 != 0x0u) {
                        c.V0 = 0x80000u;
                    }
                    else {
                        c.V0 = 0x80000u;
                        c.V0 = 0xFFF80000u;
                    }
                    mem.WriteU32(c.S0 + 8u, c.V0);
                    c.A0 = 0x689u;
                    c.RA = 0x801D4108u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.A0 = 0x80080000u;
                    c.A0 = (c.A0 - 22184u);
                    c.A1 = (c.A0 + 6016u);
                    c.RA = 0x801D4118u;
                    AllocEntity_no1(c, m);
                    // From here S2 holds the new entity instead of the companion; the rest of this
                    // call does not read S2.
                    c.S2 = c.V0;
                    c.A0 = 0x58u;
                    c.A1 = c.S2;
                    c.RA = 0x801D4128u;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    mem.WriteU32(c.S2 + 124u, c.S0);
                    mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                }
            }
            // The drift here is 0x10000 per call, so 0x80000 reaches zero after 8 calls. L_AddDrag
            // adds the signed step, and L_StoreVelocity writes the sum back.
            L_LungeDone:
            c.V1 = mem.ReadU32(c.S0 + 8u);
            if (c.V1 == 0x0u) {
                goto L_CheckWall;
            }
            if ((int)c.V1 <= 0) {
                c.V0 = 0x10000u;
            }
            else {
                c.V0 = 0x10000u;
                c.V0 = 0xFFFF0000u;
            }
            L_AddDrag:
            c.V0 = (c.V1 + c.V0);
            L_StoreVelocity:
            mem.WriteU32(c.S0 + 8u, c.V0);
            // The moving blocks end here. UnkCollisionFunc2_no1 is called with the data at 12388,
            // and only when both bits 0x20 and 0x40 of its result are set is +8 subtracted from
            // the word at +0.
            L_CheckWall:
            c.A0 = 0x80180000u;
            c.A0 += 12388u;
            c.RA = 0x801D4168u;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (c.V0 & 0x60u);
            c.V1 = 0x60u;
            if (c.V0 != c.V1) {
                goto L_Return;
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU32(c.S0 + 8u);
            c.V0 = (c.V0 - c.V1);
            mem.WriteU32(c.S0, c.V0);
            goto L_Return;
            // Animates with the data at 12296 and runs two countdowns loaded by the forced branch
            // at the top. +108 drops by 2 per call, or by 1 from 1, and stops at 0, so 0x7F
            // reaches 0 after 64 calls. +124 drops by 1 and calls DestroyEntity_no1 on this entity
            // at zero; 0x40 also takes 64 calls.
            L_801D4190:
            c.A0 = 0x80180000u;
            c.A0 += 12296u;
            c.A1 = c.S0;
            c.RA = 0x801D41A0u;
            AnimateEntity_no1(c, m);
            c.V0 = mem.ReadU8(c.S0 + 108u);
            if (c.V0 != 0x0u) {
                c.V1 = mem.ReadU8(c.S0 + 108u);
                c.V0 = (c.V1 - 1u);
                mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.S0 + 108u);
                if (c.V0 == 0x0u) {
                    c.V0 = (c.V1 - 2u);
                }
                else {
                    c.V0 = (c.V1 - 2u);
                    mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
                }
            }
            c.V0 = mem.ReadU8(c.S0 + 124u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
            c.V0 = (c.V0 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.S1 = 0x0u;
            }
            else {
                c.S1 = 0x0u;
                c.A0 = c.S0;
                c.RA = 0x801D41F8u;
                DestroyEntity_no1(c, m);
            }
            // Loops over i = 0 to 15 in S1. When +124 equals byte i of the table at 0x80180000 +
            // 12052, a child is spawned: i = 14 first passes 0x771 to 0x801CA21C, other even i
            // pass 0x653, and odd i spawn without that call.
            c.S3 = 0x80080000u;
            c.S3 = (c.S3 - 10152u);
            c.A0 = (c.S1 & 0xFFu);
            while (true) {
                // Interrupts.Poll runs once per pass. The loop ends after the pass with i = 15,
                // and S1 is masked to a byte for each use.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.S0 + 124u);
                c.At = 0x80180000u;
                c.At += c.A0;
                c.V0 = mem.ReadU8(c.At + 12052u);
                if (c.V1 != c.V0) {
                    c.V0 = 0xEu;
                }
                else {
                    c.V0 = 0xEu;
                    if (c.A0 != c.V0) {
                        c.V0 = (c.S1 & 0x1u);
                    }
                    else {
                        c.V0 = (c.S1 & 0x1u);
                        c.A0 = 0x771u;
                        goto L_PlaySound;
                    }
                    if (c.V0 != 0x0u) {
                        c.A0 = c.S3;
                        goto L_SpawnDebris;
                    }
                    c.A0 = c.S3;
                    c.A0 = 0x653u;
                    L_PlaySound:
                    c.RA = 0x801D4244u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.A0 = c.S3;
                    // Each child comes from AllocEntity_no1 over S3 to S3 + 6016, and a zero
                    // result skips setup. Otherwise the child is created with A0 = 2, gets +48 = 2
                    // and this entity's +36 minus 1, and has offsets added to +2 and +6 from the
                    // halfwords at 12068 + 4i and 12070 + 4i; for i = 3 these are 12080 and 12082.
                    L_SpawnDebris:
                    c.A1 = (c.S3 + 6016u);
                    c.RA = 0x801D4250u;
                    AllocEntity_no1(c, m);
                    c.S2 = c.V0;
                    if (c.S2 == 0x0u) {
                        c.A0 = 0x2u;
                    }
                    else {
                        c.A0 = 0x2u;
                        c.A1 = c.S2;
                        c.RA = 0x801D4264u;
                        CreateEntityFromCurrentEntity_no1(c, m);
                        c.V0 = 0x2u;
                        c.A0 = (c.S1 & 0xFFu);
                        mem.WriteU16(c.S2 + 48u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 36u);
                        c.A0 = (c.A0 << 2);
                        c.V0 = (c.V0 - 1u);
                        mem.WriteU16(c.S2 + 36u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S2 + 2u);
                        c.At = 0x80180000u;
                        c.At += c.A0;
                        c.V1 = mem.ReadU16(c.At + 12068u);
                        c.V0 = (c.V0 + c.V1);
                        mem.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S2 + 6u);
                        c.At = 0x80180000u;
                        c.At += c.A0;
                        c.V1 = mem.ReadU16(c.At + 12070u);
                        c.V0 = (c.V0 + c.V1);
                        mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
                    }
                }
                c.S1 = (c.S1 + 1u);
                c.V0 = (c.S1 & 0xFFu);
                c.V0 = ((c.V0 < 16u) ? (1u) : (0u));
                if (c.V0 == 0x0u) {
                    break;
                }
                c.A0 = (c.S1 & 0xFFu);
            }
            c.A0 = (c.S1 & 0xFFu);
        }
        // Exit for the blocks above. It restores RA and S0 to S3 from the 40-byte frame and
        // releases it.
        L_Return:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 40u);
        return;
        // Sets up through InitializeEntity_no1 with the data at 2840. It saves the old +60 in +128
        // before zeroing it, clears +26, +28 and the counter at +125, and writes 3 to +25 and 0x10
        // to +24. +128 is copied back into +60 when the count in L_801D468C reaches 0x28.
        L_801D4610:
        c.A0 = 0x80180000u;
        c.A0 += 2840u;
        c.RA = 0x801D4620u;
        InitializeEntity_no1(c, m);
        c.V0 = mem.ReadU16(c.S0 + 60u);
        c.V1 = 0x3u;
        mem.WriteU8(c.S0 + 25u, (byte)(c.V1));
        c.V1 = 0x10u;
        mem.WriteU16(c.S0 + 60u, 0);
        mem.WriteU16(c.S0 + 26u, 0);
        mem.WriteU16(c.S0 + 28u, 0);
        mem.WriteU8(c.S0 + 125u, 0);
        mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        goto L_SpawnTrail;
        // Waits until both the 0x801C4458 result and GetDistanceToPlayerY_no1 fall below a signed
        // limit taken from +48 with its low three bits cleared; for +48 = 0x4B the limit is 0x48
        // (72). Then +124 is cleared and the step is advanced by writing +44 + 1 directly.
        L_801D464C:
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.S1 = (c.V0 & 0xF8u);
        c.RA = 0x801D4658u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
        c.V0 = (((int)c.V0 < (int)c.S1) ? (1u) : (0u));
        if (c.V0 == 0x0u) {
            goto L_SpawnTrail;
        }
        c.RA = 0x801D466Cu;
        GetDistanceToPlayerY_no1(c, m);
        c.V0 = (((int)c.V0 < (int)c.S1) ? (1u) : (0u));
        if (c.V0 == 0x0u) {
            goto L_SpawnTrail;
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 124u, (byte)(0x0u));
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L_SpawnTrail;
        // Each call raises +124 by 1 and +26 and +28 by 8. Starting from zero, both reach 256 when
        // +124 hits 0x20, where +60 = 2 and +25 = 0. They reach 320 at 0x28, where the saved +128
        // returns to +60, step 3 is set and +130 is cleared.
        L_801D468C:
        c.A0 = 0x80180000u;
        c.A0 += 12768u;
        c.A1 = c.S0;
        c.RA = 0x801D469Cu;
        AnimateEntity_no1(c, m);
        c.V0 = mem.ReadU8(c.S0 + 124u);
        c.V1 = mem.ReadU16(c.S0 + 28u);
        c.V0 = (c.V0 + 1u);
        mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 26u);
        c.V1 = (c.V1 + 8u);
        mem.WriteU16(c.S0 + 28u, (ushort)(c.V1));
        c.V1 = mem.ReadU8(c.S0 + 124u);
        c.V0 = (c.V0 + 8u);
        mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        c.V0 = 0x20u;
        if (c.V1 != c.V0) {
            c.V0 = 0x2u;
        }
        else {
            c.V0 = 0x2u;
            mem.WriteU16(c.S0 + 60u, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 25u, (byte)(0x0u));
        }
        c.V1 = mem.ReadU8(c.S0 + 124u);
        c.V0 = 0x28u;
        if (c.V1 != c.V0) {
            c.A0 = 0x3u;
            goto L_SpawnTrail;
        }
        c.A0 = 0x3u;
        c.V0 = mem.ReadU16(c.S0 + 128u);
        mem.WriteU16(c.S0 + 60u, (ushort)(c.V0));
        c.RA = 0x801D46F4u;
        SetStep_no1(c, m);
        mem.WriteU16(c.S0 + 130u, 0);
        mem.WriteU8(c.S0 + 25u, (byte)(0x0u));
        goto L_SpawnTrail;
        // Passes the angle byte at +172 and the signed +176 to SetEntityVelocityFromAngle_no1. The
        // words at +8 and +12 are then divided by 256 with an arithmetic shift before
        // MoveEntity_no1, so 0x12300 becomes 0x123 and 0xFFFFFF00 (-256) becomes -1.
        L_801D4700:
        c.A0 = 0x80180000u;
        c.A0 += 12768u;
        c.A1 = c.S0;
        c.RA = 0x801D4710u;
        AnimateEntity_no1(c, m);
        c.A0 = mem.ReadU8(c.S0 + 172u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 176u);
        c.RA = 0x801D4720u;
        SetEntityVelocityFromAngle_no1(c, m);
        c.V0 = mem.ReadU32(c.S0 + 8u);
        c.V1 = mem.ReadU32(c.S0 + 12u);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V1 = (uint)((int)c.V1 >> 8);
        mem.WriteU32(c.S0 + 8u, c.V0);
        mem.WriteU32(c.S0 + 12u, c.V1);
        c.RA = 0x801D473Cu;
        MoveEntity_no1(c, m);
        // When the countdown at +130 is zero, two offsets for +132 and +134 are picked from the
        // 8-entry halfword table at 12804, using the low three bits of two 0x801C19F0 results.
        // +130 then reloads to 32 plus the low five bits of a third result, giving 32 to 63.
        // Otherwise +130 drops by 1.
        c.V0 = mem.ReadU16(c.S0 + 130u);
        if (c.V0 == 0x0u) {
            c.RA = 0x801D4754u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = (c.V0 & 0x7u);
            c.V0 = (c.V0 << 1);
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 12804u);
            mem.WriteU16(c.S0 + 132u, (ushort)(c.V0));
            c.RA = 0x801D4770u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = (c.V0 & 0x7u);
            c.V0 = (c.V0 << 1);
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 12804u);
            mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.RA = 0x801D478Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = (c.V0 & 0x1Fu);
            c.V0 = (c.V0 + 32u);
        }
        else {
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V0 = (c.V0 - 1u);
        }
        mem.WriteU16(c.S0 + 130u, (ushort)(c.V0));
        // The target point is S1's +2 and +6 plus the offsets at +132 and +134, each sign-extended
        // from 16 bits by the shift pairs. AdjustValueWithinThreshold_no1 receives A0 = 1, the
        // current +172 and the angle returned for that point, and its result replaces +172.
        c.A0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = mem.ReadU16(c.S0 + 132u);
        c.A1 = mem.ReadU16(c.S1 + 6u);
        c.A0 = (c.A0 + c.V0);
        c.A0 = (c.A0 << 16);
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (c.A1 + c.V0);
        c.A1 = (c.A1 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801D47D4u;
        GetAnglePointToEntityShifted_no1(c, m);
        c.A0 = 0x1u;
        c.A1 = mem.ReadU8(c.S0 + 172u);
        c.A2 = c.V0;
        c.RA = 0x801D47E4u;
        AdjustValueWithinThreshold_no1(c, m);
        // +176 grows by 64 per call and is capped at 0x1800. For example, 6080 + 64 = 6144 stays,
        // while 6144 + 64 = 6208 is written and then overwritten with 6144.
        c.V1 = mem.ReadU16(c.S0 + 176u);
        mem.WriteU8(c.S0 + 172u, (byte)(c.V0));
        c.V1 = (c.V1 + 64u);
        mem.WriteU16(c.S0 + 176u, (ushort)(c.V1));
        c.V1 = (c.V1 << 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (((int)c.V1 < 6145) ? (1u) : (0u));
        if (c.V1 != 0x0u) {
            c.V0 = 0x1800u;
            goto L_SpawnTrail;
        }
        c.V0 = 0x1800u;
        mem.WriteU16(c.S0 + 176u, (ushort)(c.V0));
        goto L_SpawnTrail;
        // When +46 is zero, it takes the angle between the entities in S1 and S0, sets the
        // velocity from that angle with A1 = 0x18, loads +124 with 0x14 and increments +46. Later
        // calls move the entity and count +124 down, writing step 3 and clearing +176 after 20
        // moves.
        L_801D4810:
        c.A0 = 0x80180000u;
        c.A0 += 12768u;
        c.A1 = c.S0;
        c.RA = 0x801D4820u;
        AnimateEntity_no1(c, m);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        if (c.V0 == 0x0u) {
            c.A0 = c.S1;
        }
        else {
            c.A0 = c.S1;
            c.RA = 0x801D4838u;
            MoveEntity_no1(c, m);
            c.V0 = mem.ReadU8(c.S0 + 124u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S0 + 124u, (byte)(c.V0));
            c.V0 = (c.V0 & 0xFFu);
            if (c.V0 != 0x0u) {
                c.V0 = 0x3u;
                goto L_SpawnTrail;
            }
            c.V0 = 0x3u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 176u, 0);
            goto L_SpawnTrail;
        }
        c.A1 = c.S0;
        c.RA = 0x801D4868u;
        GetAngleBetweenEntitiesShifted_no1(c, m);
        mem.WriteU8(c.S0 + 172u, (byte)(c.V0));
        c.A0 = mem.ReadU8(c.S0 + 172u);
        c.A1 = 0x18u;
        c.RA = 0x801D4878u;
        SetEntityVelocityFromAngle_no1(c, m);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.V1 = 0x14u;
        mem.WriteU8(c.S0 + 124u, (byte)(c.V1));
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
        // At step 2 or above, +125 counts up and a child is created with A0 = 0x52 on every fourth
        // count, so the first comes on the fourth call after setup zeroed it. Its +2 and +6 get
        // offsets from the 8-entry table at 12788, indexed by the low three bits of r and of r -
        // 2, where r is sign-extended from 16 bits; r = 1 uses entries 1 and 7.
        L_SpawnTrail:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = ((c.V0 < 2u) ? (1u) : (0u));
        if (c.V0 == 0x0u) {
            c.V0 = mem.ReadU8(c.S0 + 125u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU8(c.S0 + 125u, (byte)(c.V0));
            c.V0 = (c.V0 & 0x3u);
            if (c.V0 == 0x0u) {
                c.A0 = 0x80080000u;
                c.A0 = (c.A0 - 10152u);
                c.A1 = (c.A0 + 6016u);
                c.RA = 0x801D48CCu;
                AllocEntity_no1(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0x0u) {
                    c.A0 = 0x52u;
                }
                else {
                    c.A0 = 0x52u;
                    c.A1 = c.S1;
                    c.RA = 0x801D48E0u;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.RA = 0x801D48E8u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                    c.V1 = (c.V0 & 0x7u);
                    c.V1 = (c.V1 << 1);
                    c.V0 = (c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (c.V0 - 2u);
                    c.A0 = mem.ReadU16(c.S1 + 2u);
                    c.At = 0x80180000u;
                    c.At += c.V1;
                    c.V1 = mem.ReadU16(c.At + 12788u);
                    c.V0 = (c.V0 & 0x7u);
                    c.A0 = (c.A0 + c.V1);
                    c.V1 = mem.ReadU16(c.S1 + 6u);
                    c.V0 = (c.V0 << 1);
                    mem.WriteU16(c.S1 + 2u, (ushort)(c.A0));
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 12788u);
                    c.V1 = (c.V1 + c.V0);
                    mem.WriteU16(c.S1 + 6u, (ushort)(c.V1));
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = (c.SP + 48u);
        return;
        // This group addresses its record through S1 and uses S2 = 2 as the mode value compared
        // with +48. Setup applies the data at 2852, sets bit 0x2000 of +52 in mode 2, sets +20 to
        // the inverse of bit 0 of the 0x801C44C8 result, and creates the record at S1 + 188 with
        // A0 = 0x54.
        L_801D4A54:
        c.A0 = 0x80180000u;
        c.A0 += 2852u;
        c.S2 = 0x2u;
        c.RA = 0x801D4A64u;
        InitializeEntity_no1(c, m);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == c.S2) {
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V0 = (c.V0 | 0x2000u);
            mem.WriteU32(c.S1 + 52u, c.V0);
        }
        c.RA = 0x801D4A8Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
        c.A0 = 0x54u;
        c.A1 = (c.S1 + 188u);
        c.V0 = (c.V0 ^ 0x1u);
        c.V0 = (c.V0 & 0x1u);
        mem.WriteU16(c.S1 + 20u, (ushort)(c.V0));
        c.RA = 0x801D4AA4u;
        CreateEntityFromCurrentEntity_no1(c, m);
        // With +48 zero, no partner is made. Otherwise a new entity from AllocEntity_no1 is set up
        // with A0 = 0x55, the two records point at each other through their +128 words, and the
        // partner takes S1's +36 minus 1. In mode 2 the partner's +48 becomes 1 and S1's +60 is
        // zeroed. +86 = 0xF is written last.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == 0x0u) {
            goto L_ReturnShort;
        }
        c.A0 = 0x80080000u;
        c.A0 = (c.A0 - 22184u);
        c.A1 = (c.A0 + 6016u);
        c.RA = 0x801D4AC4u;
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0x0u) {
            c.A0 = 0x55u;
            goto L_ClearLink;
        }
        c.A0 = 0x55u;
        c.A1 = c.S0;
        c.RA = 0x801D4AD8u;
        CreateEntityFromCurrentEntity_no1(c, m);
        mem.WriteU32(c.S0 + 128u, c.S1);
        c.V0 = mem.ReadU16(c.S1 + 36u);
        c.V0 = (c.V0 - 1u);
        mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != c.S2) {
            mem.WriteU32(c.S1 + 128u, c.S0);
        }
        else {
            mem.WriteU32(c.S1 + 128u, c.S0);
            c.V0 = 0x1u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 60u, 0);
        }
        c.V0 = 0xFu;
        mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
        goto L_ReturnShort;
        // While +46 is zero, it polls UnkCollisionFunc3_no1 with the data at 12848. On bit 0, a
        // record with +48 nonzero goes straight to step 2; one with +48 zero clears +80 and +82
        // and sets +46. Later calls then play the animation at 13032 and move to step 2 when it
        // returns zero.
        L_801D4B14:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0x0u) {
            c.A0 = 0x80180000u;
            c.A0 += 13032u;
            c.A1 = c.S1;
            c.RA = 0x801D4B34u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0x0u) {
                goto L_ReturnShort;
            }
            goto L_SetStep2;
        }
        c.A0 = 0x80180000u;
        c.A0 += 12848u;
        c.RA = 0x801D4B54u;
        UnkCollisionFunc3_no1(c, m);
        c.V0 = (c.V0 & 0x1u);
        if (c.V0 == 0x0u) {
            goto L_ReturnShort;
        }
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != 0x0u) {
            goto L_SetStep2;
        }
        c.V0 = mem.ReadU16(c.S1 + 46u);
        mem.WriteU16(c.S1 + 80u, 0);
        mem.WriteU16(c.S1 + 82u, 0);
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        goto L_ReturnShort;
        // S2 keeps the 0x801C4458 result for the range tests. A record with +48 zero walks at
        // L_Walk. A linked record animates with the data at 12956 and reads its partner from +128.
        L_801D4B88:
        c.RA = 0x801D4B90u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
        c.V1 = mem.ReadU16(c.S1 + 48u);
        if (c.V1 == 0x0u) {
            c.S2 = c.V0;
            goto L_Walk;
        }
        c.S2 = c.V0;
        c.A0 = 0x80180000u;
        c.A0 += 12956u;
        c.A1 = c.S1;
        c.RA = 0x801D4BB0u;
        AnimateEntity_no1(c, m);
        c.S0 = mem.ReadU32(c.S1 + 128u);
        if (c.S0 != 0x0u) {
            c.V0 = (c.S2 << 16);
            goto L_CheckRange;
        }
        c.V0 = (c.S2 << 16);
        // Shared by a failed partner allocation in setup and a zero partner pointer here. +48 = 0
        // switches the record to the walking path, and in setup it also skips the +86 write.
        L_ClearLink:
        mem.WriteU16(c.S1 + 48u, 0);
        goto L_ReturnShort;
        // The attack starts when the result, sign-extended from 16 bits, is below 96 and
        // GetDistanceToPlayerY_no1 returns below 80, or in every case in mode 2. Otherwise the
        // record moves forward.
        L_CheckRange:
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 96) ? (1u) : (0u));
        if (c.V0 != 0x0u) {
            c.RA = 0x801D4BE0u;
            GetDistanceToPlayerY_no1(c, m);
            c.V0 = (((int)c.V0 < 80) ? (1u) : (0u));
            if (c.V0 != 0x0u) {
                goto L_StartAttack;
            }
        }
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = 0x2u;
        if (c.V1 != c.V0) {
            goto L_MoveForward;
        }
        // SetStep_no1 receives 6. The partner at S0 gets 4 written to its +124 halfword and its
        // step at +44 advanced by 1, and in mode 2 S1's +60 becomes 3.
        L_StartAttack:
        c.A0 = 0x6u;
        c.RA = 0x801D4C04u;
        SetStep_no1(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V1 = 0x4u;
        mem.WriteU16(c.S0 + 124u, (ushort)(c.V1));
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = 0x2u;
        if (c.V1 != c.V0) {
            c.V0 = 0x3u;
            goto L_ReturnShort;
        }
        c.V0 = 0x3u;
        mem.WriteU16(c.S1 + 60u, (ushort)(c.V0));
        goto L_ReturnShort;
        // When bit 0 of +20 differs from bit 0 of the 0x801C44C8 result, a range below 34 sets
        // step 4; when they match, a range below 28 sets step 5; anything farther moves forward. A
        // range of 30 therefore gives step 4 in the first case and forward motion in the second.
        L_Walk:
        c.A0 = 0x80180000u;
        c.A0 += 12904u;
        c.A1 = c.S1;
        c.RA = 0x801D4C40u;
        AnimateEntity_no1(c, m);
        c.RA = 0x801D4C48u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
        c.V1 = mem.ReadU16(c.S1 + 20u);
        c.V1 = (c.V1 ^ c.V0);
        c.V1 = (c.V1 & 0x1u);
        if (c.V1 == 0x0u) {
            c.V0 = (c.S2 << 16);
        }
        else {
            c.V0 = (c.S2 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 34) ? (1u) : (0u));
            if (c.V0 == 0x0u) {
                goto L_MoveForward;
            }
            c.A0 = 0x4u;
            c.RA = 0x801D4C78u;
            SetStep_no1(c, m);
            goto L_ReturnShort;
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 28) ? (1u) : (0u));
        if (c.V0 != 0x0u) {
            c.A0 = 0x5u;
            c.RA = 0x801D4C98u;
            SetStep_no1(c, m);
            goto L_ReturnShort;
        }
        // +8 is set to 0x4000 when +20 is nonzero and to 0xFFFFC000 (-0x4000) when it is zero.
        // UnkCollisionFunc2_no1 with the data at 12864 then decides, as at L_CheckWall, whether +8
        // is subtracted from +0.
        L_MoveForward:
        c.V0 = mem.ReadU16(c.S1 + 20u);
        if (c.V0 != 0x0u) {
            c.V0 = 0x4000u;
        }
        else {
            c.V0 = 0x4000u;
            c.V0 = 0xFFFFC000u;
        }
        c.A0 = 0x80180000u;
        c.A0 += 12864u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 0x801D4CC4u;
        UnkCollisionFunc2_no1(c, m);
        c.V0 = (c.V0 & 0x60u);
        c.V1 = 0x60u;
        if (c.V0 != c.V1) {
            goto L_ReturnShort;
        }
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU32(c.S1 + 8u);
        c.V0 = (c.V0 - c.V1);
        mem.WriteU32(c.S1, c.V0);
        goto L_ReturnShort;
        // When the animation at 13032 returns zero, +44 is written as 1 directly, +8 takes 0x4000
        // or 0xFFFFC000 depending on +20, and +12 takes 0xFFFC0000 (-0x40000).
        L_801D4CEC:
        c.A0 = 0x80180000u;
        c.A0 += 13032u;
        c.A1 = c.S1;
        c.RA = 0x801D4CFCu;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0x0u) {
            c.V0 = 0x1u;
            goto L_ReturnShort;
        }
        c.V0 = 0x1u;
        c.V1 = mem.ReadU16(c.S1 + 20u);
        if (c.V1 == 0x0u) {
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        }
        else {
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            c.V0 = 0x4000u;
            goto L_StoreJumpVelocity;
        }
        c.V0 = 0xFFFFC000u;
        L_StoreJumpVelocity:
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 0xFFFC0000u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        goto L_ReturnShort;
        // A result whose low 16 bits are zero sets step 2; the shift by 16 keeps only that
        // halfword for the test. Otherwise, bit 0x80 with +80 = 3 passes 0x62D to 0x801CA21C.
        L_801D4D30:
        c.A0 = 0x80180000u;
        c.A0 += 12928u;
        c.A1 = c.S1;
        c.RA = 0x801D4D40u;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = (c.V1 << 16);
        if (c.V0 == 0x0u) {
            c.V0 = (c.V1 & 0x80u);
            goto L_SetStep2;
        }
        c.V0 = (c.V1 & 0x80u);
        if (c.V0 == 0x0u) {
            c.V0 = 0x3u;
            goto L_ReturnShort;
        }
        c.V0 = 0x3u;
        c.V1 = mem.ReadU16(c.S1 + 80u);
        if (c.V1 != c.V0) {
            goto L_ReturnShort;
        }
        c.A0 = 0x62Du;
        c.RA = 0x801D4D70u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        goto L_ReturnShort;
        // Same shape with the data at 12948: the end goes through L_SetStep2, and bit 0x80 with
        // +80 = 2 passes 0x6C8.
        L_801D4D78:
        c.A0 = 0x80180000u;
        c.A0 += 12948u;
        c.A1 = c.S1;
        c.RA = 0x801D4D88u;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = (c.V1 << 16);
        if (c.V0 != 0x0u) {
            c.V0 = (c.V1 & 0x80u);
            goto L_CheckFrame;
        }
        c.V0 = (c.V1 & 0x80u);
        // Step-2 exit shared by several animation blocks in this group.
        L_SetStep2:
        c.A0 = 0x2u;
        c.RA = 0x801D4DA0u;
        SetStep_no1(c, m);
        goto L_ReturnShort;
        L_CheckFrame:
        if (c.V0 == 0x0u) {
            c.V0 = 0x2u;
            goto L_ReturnShort;
        }
        c.V0 = 0x2u;
        c.V1 = mem.ReadU16(c.S1 + 80u);
        if (c.V1 != c.V0) {
            goto L_ReturnShort;
        }
        c.A0 = 0x6C8u;
        c.RA = 0x801D4DC8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        goto L_ReturnShort;
        // When this animation returns zero, step 2 is set and +48 is cleared. Later passes through
        // L_801D4B88 then take the walking path.
        L_801D4DD0:
        c.A0 = 0x80180000u;
        c.A0 += 12980u;
        c.A1 = c.S1;
        c.RA = 0x801D4DE0u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0x0u) {
            goto L_ReturnShort;
        }
        c.A0 = 0x2u;
        c.RA = 0x801D4DF0u;
        SetStep_no1(c, m);
        mem.WriteU16(c.S1 + 48u, 0);
        goto L_ReturnShort;
        // When the animation's low halfword is zero, EntityExplosionSpawn_no1 runs with A0 = 2 and
        // A1 = 0x684. Otherwise, bit 0x80 with signed +86 of 29 or more passes 0x655 and spawns a
        // child with A0 = 2. The child's +6 and +2 are offset by entry i of the tables at 12888
        // and 12872, where i is the signed halfword at +124.
        L_801D4DF8:
        c.A0 = 0x80180000u;
        c.A0 += 12996u;
        c.A1 = c.S1;
        c.RA = 0x801D4E08u;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = (c.V1 << 16);
        if (c.V0 != 0x0u) {
            c.V0 = (c.V1 & 0x80u);
        }
        else {
            c.V0 = (c.V1 & 0x80u);
            c.A0 = 0x2u;
            c.A1 = 0x684u;
            c.RA = 0x801D4E24u;
            EntityExplosionSpawn_no1(c, m);
            goto L_ReturnShort;
        }
        if (c.V0 != 0x0u) {
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.V0 = (((int)c.V0 < 29) ? (1u) : (0u));
            if (c.V0 == 0x0u) {
                c.A0 = 0x655u;
                c.RA = 0x801D4E50u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                c.A0 = 0x80080000u;
                c.A0 = (c.A0 - 10152u);
                c.A1 = (c.A0 + 6016u);
                c.RA = 0x801D4E60u;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0u) {
                    c.A0 = 0x2u;
                }
                else {
                    c.A0 = 0x2u;
                    c.A1 = c.S0;
                    c.RA = 0x801D4E74u;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
                    c.V1 = mem.ReadU16(c.S0 + 6u);
                    c.V0 = (c.V0 << 1);
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 12888u);
                    c.V1 = (c.V1 + c.V0);
                    mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
                    // The +2 offset is subtracted when +20 is nonzero and added when it is zero;
                    // for i = 2 the entries read are at 12876 and 12892.
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0x0u) {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = (c.V0 << 1);
                        c.At = 0x80180000u;
                        c.At += c.V0;
                        c.V0 = mem.ReadU16(c.At + 12872u);
                        c.V1 = (c.V1 - c.V0);
                    }
                    else {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = (c.V0 << 1);
                        c.At = 0x80180000u;
                        c.At += c.V0;
                        c.V0 = mem.ReadU16(c.At + 12872u);
                        c.V1 = (c.V1 + c.V0);
                    }
                    mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
                }
                // +124 advances even when AllocEntity_no1 returns zero, so a failed spawn still
                // uses up its table entry.
                c.V0 = mem.ReadU16(c.S1 + 124u);
                c.V0 = (c.V0 + 1u);
                mem.WriteU16(c.S1 + 124u, (ushort)(c.V0));
            }
        }
        L_ReturnShort:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 32u);
        return;
    }
}
