/*
 * Runs per-call updates for two entities, a switch and a door, working on a register context c and
 * memory m. Arguments go in A0 to A3, results come back in V0, and S registers are saved to a
 * stack frame and restored on exit. Each entity keeps a step halfword at +44. Both methods take a
 * record from a 52-byte-stride table, store its pointer at +124 and set bit 0x800000 in +52. The
 * switch writes 1 to a shared global byte once its clamp limit is reached. The door reads that
 * byte to leave step 1, or to jump straight to step 128 during its own setup.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_are {
    /// <summary>
    /// Advances the switch by its step at +44. Step 0 sets it up, step 1 reacts to player contact
    /// and clamps +6, and any other step only redraws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCavernDoorSwitch(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        // The 144-byte frame holds a 92-byte block at SP+16 for SetDrawEnv, four halfwords at
        // SP+112..119 and the saved registers at 128..140.
        c.SP = c.SP - 144u;
        a.WriteU32(c.SP + 132u, c.S1);
        c.S1 = c.A0;
        // The collision query gets the entity and 8, 4, 4; its result is moved to A0 and used by
        // step 1.
        c.A1 = 8u;
        c.A2 = 4u;
        c.A3 = 4u;
        a.WriteU32(c.SP + 140u, c.RA);
        a.WriteU32(c.SP + 136u, c.S2);
        a.WriteU32(c.SP + 128u, c.S0);
        c.RA = 2149280316u;
        GetPlayerCollisionWith_are(c, m);
        // Step 0 falls through to setup. Step 1 goes to L1 with V1 = 192. Any other step goes to
        // L3 with V1 = 192 and only redraws.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) {
            c.A0 = c.V0;
        } else {
            c.A0 = c.V0;
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V1 = 192u;
                goto L1;
            }
            c.V1 = 192u;
            goto L3;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2820u;
        c.RA = 2149280368u;
        InitializeEntity_are(c, m);
        c.A0 = 4u;
        c.V0 = 2u;
        a.WriteU16(c.S1 + 86u, (ushort) c.V0);
        c.V0 = 113u;
        a.WriteU16(c.S1 + 36u, (ushort) c.V0);
        // Calls the routine whose address sits in this global slot, with A0 = 4 and A1 = 2. Its
        // result is sign-extended from 16 bits, so 0xFFFF becomes -1, and -1 destroys the entity.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 2u;
        c.RA = 2149280408u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint) ((int) c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            // Shifts and adds give a×52, since ((2a+a)<<2 + a)<<2 = 52a. For example, index 3
            // lands 156 bytes past the table base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100. The record pointer goes to +124, where L3 reads it back on
            // every later call.
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14340u);
            c.A0 = c.S0;
            c.RA = 2149280500u;
            // A second routine is called with the record. A zero result destroys the entity;
            // otherwise the result becomes the first SetDrawEnv argument.
            Dispatcher.Call(c, m, c.V0);
            c.S2 = c.V0;
            if (c.S2 == 0u) {
                c.V0 = 7u;
            } else {
                c.V0 = 7u;
                a.WriteU8(c.S0 + 7u, (byte) c.V0);
                // Copies 16 bytes per pass from the global block pointer+4 until the source
                // reaches pointer+84. That is five passes and 80 bytes, then 12 more after the
                // loop, 92 bytes in all into SP+16..107.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15492u);
                c.A3 = c.SP + 16u;
                c.A2 = c.V0 + 4u;
                c.T0 = c.V0 + 84u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = a.ReadU32(c.A2 + 8u);
                    c.A1 = a.ReadU32(c.A2 + 12u);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU32(c.A3 + 8u, c.A0);
                    a.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    // The loop breaks before the destination advances, so the extra 16 added after
                    // the loop is needed for the tail copy.
                    if (c.A2 == c.T0) {
                        break;
                    }
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                // Builds the halfwords 0, 20, 256, 207 at SP+112..118 and zeroes a few bytes
                // inside the copied block.
                c.V0 = 256u;
                a.WriteU16(c.SP + 116u, (ushort) c.V0);
                c.V0 = 20u;
                a.WriteU16(c.SP + 114u, (ushort) c.V0);
                c.V0 = 207u;
                a.WriteU8(c.SP + 40u, (byte) 0);
                a.WriteU8(c.SP + 41u, (byte) 0);
                a.WriteU8(c.SP + 42u, (byte) 0);
                a.WriteU8(c.SP + 43u, (byte) 0);
                a.WriteU8(c.SP + 38u, (byte) 0);
                a.WriteU16(c.SP + 24u, (ushort) 0);
                a.WriteU16(c.SP + 112u, (ushort) 0);
                a.WriteU16(c.SP + 118u, (ushort) c.V0);
                // The unaligned left/right word pairs move the eight bytes at SP+112..119 over the
                // first eight bytes of the block at SP+16.
                c.V0 = a.ReadWordLeft(c.V0, c.SP + 115u);
                c.V0 = a.ReadWordRight(c.V0, c.SP + 112u);
                c.V1 = a.ReadWordLeft(c.V1, c.SP + 119u);
                c.V1 = a.ReadWordRight(c.V1, c.SP + 116u);
                a.WriteWordLeft(c.SP + 19u, c.V0);
                a.WriteWordRight(c.SP + 16u, c.V0);
                a.WriteWordLeft(c.SP + 23u, c.V1);
                a.WriteWordRight(c.SP + 20u, c.V1);
                c.A0 = c.S2;
                c.A1 = c.SP + 16u;
                c.RA = 2149280700u;
                SoTN_main.SetDrawEnv(c, m);
                // Marks the record with +38 = 112 and +50 = 4104, then follows its link word at
                // +0. The next record goes to the same routine: nonzero continues at L0, zero
                // destroys the entity.
                c.V0 = 112u;
                a.WriteU16(c.S0 + 38u, (ushort) c.V0);
                c.V0 = 4104u;
                a.WriteU16(c.S0 + 50u, (ushort) c.V0);
                c.S0 = a.ReadU32(c.S0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14340u);
                c.A0 = c.S0;
                c.RA = 2149280740u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.V0 = 7u;
                    goto L0;
                }
                c.V0 = 7u;
            }
        }
        c.A0 = c.S1;
        c.RA = 2149280756u;
        DestroyEntity_are(c, m);
        goto L5;
        L0: ;
        // The linked record gets +7 = 7, +50 = 2056 and +38 = 114.
        a.WriteU8(c.S0 + 7u, (byte) c.V0);
        c.V0 = 2056u;
        a.WriteU16(c.S0 + 50u, (ushort) c.V0);
        c.V0 = 114u;
        a.WriteU16(c.S0 + 38u, (ushort) c.V0);
        c.V0 = 2147745792u;
        // If the shared byte is already set, setup jumps to step 2 and adds 4 to +6. The 2 placed
        // in V1 is overwritten with 192 at L2 either way.
        c.V0 = a.ReadU8(c.V0 - 16739u);
        if (c.V0 == 0u) {
            c.V1 = 2u;
            goto L2;
        }
        c.V1 = 2u;
        c.V0 = a.ReadU16(c.S1 + 6u);
        a.WriteU16(c.S1 + 44u, (ushort) c.V1);
        c.V0 = c.V0 + 4u;
        a.WriteU16(c.S1 + 6u, (ushort) c.V0);
        goto L2;
        L1: ;
        // Step 1 with no contact result goes straight to drawing.
        if (c.A0 == 0u) {
            goto L3;
        }
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        c.V0 = c.V0 + 1u;
        c.At = 2147942400u;
        a.WriteU16(c.At + 13278u, (ushort) c.V0);
        // Adds 16384 to the word at +4. Halfword +6 is its upper half, so one unit carries into +6
        // every four calls, since 4×16384 = 65536.
        c.V0 = a.ReadU32(c.S1 + 4u);
        c.V0 = c.V0 + 16384u;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.V1 = 2147942400u;
        // Clamps +6 so that it plus the signed global halfword stays at or below 193. For example,
        // global 10 and +6 = 190 give 200, so +6 becomes 183.
        c.V1 = (uint) (short) a.ReadU16(c.V1 + 12434u);
        c.V0 = (uint) (short) a.ReadU16(c.S1 + 6u);
        c.T0 = c.V1 + c.V0;
        c.V0 = (uint) ((int) c.T0 < 194 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 193u;
        } else {
            c.V0 = 193u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S1 + 6u, (ushort) c.V0);
            // When clamped, sets the shared byte to 1, calls the routine in this slot with 1654,
            // and moves the step from 1 to 2.
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14372u);
            c.V0 = 1u;
            c.At = 2147745792u;
            a.WriteU8(c.At - 16739u, (byte) c.V0);
            c.A0 = 1654u;
            c.RA = 2149280940u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        }
        L2: ;
        c.V1 = 192u;
        L3: ;
        // Computes T0 = 192 minus the signed global halfword. Below 228 it redraws. At 228 or
        // above, for example global -40 giving 232, it only ORs 8 into +50 of the record and of
        // its linked record.
        c.V0 = 2147942400u;
        c.V0 = (uint) (short) a.ReadU16(c.V0 + 12434u);
        c.S0 = a.ReadU32(c.S1 + 124u);
        c.T0 = c.V1 - c.V0;
        c.V0 = (uint) ((int) c.T0 < 228 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A3 = c.SP + 16u;
        } else {
            c.A3 = c.SP + 16u;
            c.V0 = a.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            a.WriteU16(c.S0 + 50u, (ushort) c.V0);
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            goto L4;
        }
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15492u);
        // S2, read from record +16, becomes the SetDrawEnv target; the 92-byte copy below repeats
        // the one done in setup.
        c.S2 = a.ReadU32(c.S0 + 16u);
        c.A2 = c.V0 + 4u;
        c.T1 = c.V0 + 84u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2);
        c.V1 = a.ReadU32(c.A2 + 4u);
        c.A0 = a.ReadU32(c.A2 + 8u);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.A3 + 4u, c.V1);
        a.WriteU32(c.A3 + 8u, c.A0);
        // FntPrint gets a fixed address and A1 = T0, rebuilt from T0-21 sign-extended plus 21. The
        // fourth halfword becomes T0-21; for example, global 0 gives T0 = 192 and 171.
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 21228u;
        c.V1 = c.T0 - 21u;
        c.A1 = c.V1 << 16;
        c.A1 = (uint) ((int) c.A1 >> 16);
        c.A1 = c.A1 + 21u;
        c.V0 = 256u;
        a.WriteU16(c.SP + 116u, (ushort) c.V0);
        c.V0 = 20u;
        a.WriteU8(c.SP + 40u, (byte) 0);
        a.WriteU16(c.SP + 24u, (ushort) 0);
        a.WriteU16(c.SP + 112u, (ushort) 0);
        a.WriteU16(c.SP + 114u, (ushort) c.V0);
        a.WriteU16(c.SP + 118u, (ushort) c.V1);
        c.RA = 2149281172u;
        SoTN_main.FntPrint(c, m);
        // The four halfwords are reread from the stack after FntPrint because V0 and V1 are
        // overwritten by the call.
        c.V0 = a.ReadWordLeft(c.V0, c.SP + 115u);
        c.V0 = a.ReadWordRight(c.V0, c.SP + 112u);
        c.V1 = a.ReadWordLeft(c.V1, c.SP + 119u);
        c.V1 = a.ReadWordRight(c.V1, c.SP + 116u);
        a.WriteWordLeft(c.SP + 19u, c.V0);
        a.WriteWordRight(c.SP + 16u, c.V0);
        a.WriteWordLeft(c.SP + 23u, c.V1);
        a.WriteWordRight(c.SP + 20u, c.V1);
        c.A0 = c.S2;
        c.A1 = c.SP + 16u;
        c.RA = 2149281216u;
        SoTN_main.SetDrawEnv(c, m);
        // After redrawing, +50 is 4096 and 2048, which is the setup values 4104 and 2056 without
        // bit 8.
        c.V0 = 4096u;
        a.WriteU16(c.S0 + 50u, (ushort) c.V0);
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 2048u;
        L4: ;
        a.WriteU16(c.S0 + 50u, (ushort) c.V0);
        L5: ;
        // Restores RA, S0 to S2 and SP as saved in the prologue.
        c.RA = a.ReadU32(c.SP + 140u);
        c.S2 = a.ReadU32(c.SP + 136u);
        c.S1 = a.ReadU32(c.SP + 132u);
        c.S0 = a.ReadU32(c.SP + 128u);
        c.SP = c.SP + 144u;
    }
    
    /// <summary>
    /// Advances the door by its step at +44. Step 0 sets it up, step 1 waits for the shared byte,
    /// and step 2 moves the door and spawns children until +6 reaches 256 and the step becomes 3.
    /// Every path except a failed setup ends in the child-physics walk at L2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCavernDoor_are(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // The collision query gets entity bytes +70 and +71 with 5. Setup makes these 8 and 56,
        // and step 3 clears them.
        c.A1 = a.ReadU8(c.S1 + 70u);
        c.A2 = a.ReadU8(c.S1 + 71u);
        c.A3 = 5u;
        c.RA = 2149281300u;
        GetPlayerCollisionWith_are(c, m);
        c.A0 = c.V0;
        // Step 1 goes to the shared-byte check, 0 goes to setup, 2 goes to L0, and any other
        // value, such as 3 or 128, goes only to L2.
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L2;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2820u;
            c.RA = 2149281380u;
            InitializeEntity_are(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 86u, (ushort) c.V0);
            c.V0 = 113u;
            a.WriteU16(c.S1 + 36u, (ushort) c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 70u, (byte) c.V0);
            c.V0 = 56u;
            a.WriteU8(c.S1 + 71u, (byte) c.V0);
            // If the shared byte is already set, setup jumps to step 128, clears +86, adds 128 to
            // +6 and skips table allocation.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16739u);
            if (c.V0 == 0u) {
                c.V0 = 128u;
            } else {
                c.V0 = 128u;
                c.V1 = a.ReadU16(c.S1 + 6u);
                a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                a.WriteU16(c.S1 + 86u, (ushort) 0);
                c.V1 = c.V1 + 128u;
                a.WriteU16(c.S1 + 6u, (ushort) c.V1);
                goto L2;
            }
            // The routine is called with 1 and 64. A -1 result destroys the entity and goes to L3,
            // bypassing the list walk.
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 64u;
            c.RA = 2149281480u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint) ((int) c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = 2149281508u;
                DestroyEntity_are(c, m);
                goto L3;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // The 0x800000 flag is stored whether or not the record pointer is null.
            if (c.S0 == 0u) {
                a.WriteU32(c.S1 + 52u, c.V0);
                goto L2;
            }
            a.WriteU32(c.S1 + 52u, c.V0);
            // Each linked node from the record gets +12 = +13 = 1, +4 = 64, +5 = 96, +6 = 128, +50
            // = 8 and +43 = 0. It also gets +38 = entity+36 + 24, which is 137 with the 113 just
            // stored. A zero +43 keeps a node out of the physics walk.
            c.V1 = 1u;
            c.A3 = 64u;
            c.A2 = 128u;
            c.A1 = 96u;
            c.A0 = 8u;
            a.WriteU8(c.S0 + 13u, (byte) c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 12u, (byte) c.V1);
                a.WriteU8(c.S0 + 4u, (byte) c.A3);
                a.WriteU8(c.S0 + 6u, (byte) c.A2);
                a.WriteU8(c.S0 + 5u, (byte) c.A1);
                c.V0 = a.ReadU16(c.S1 + 36u);
                a.WriteU16(c.S0 + 50u, (ushort) c.A0);
                a.WriteU8(c.S0 + 43u, (byte) 0);
                c.V0 = c.V0 + 24u;
                a.WriteU16(c.S0 + 38u, (ushort) c.V0);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    goto L2;
                }
                a.WriteU8(c.S0 + 13u, (byte) c.V1);
            }
        }
        // Step 1 moves to step 2 once the shared byte is nonzero.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU8(c.V0 - 16739u);
        if (c.V0 == 0u) {
            goto L2;
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        goto L2;
        L0: ;
        // Step 2 adds 24576 to the word at +4, so +6 gains 0.375 per call, three units every eight
        // calls. The counter at +128 also rises by one, and its parity nudges +2 up on odd values
        // and down on even ones, so +2 alternates.
        c.V0 = a.ReadU32(c.S1 + 4u);
        c.V1 = a.ReadU32(c.S1 + 128u);
        c.V0 = c.V0 + 24576u;
        c.V1 = c.V1 + 1u;
        a.WriteU32(c.S1 + 128u, c.V1);
        c.V1 = c.V1 & 1u;
        if (c.V1 == 0u) {
            a.WriteU32(c.S1 + 4u, c.V0);
        } else {
            a.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 1u;
            goto L1;
        }
        c.V0 = a.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 - 1u;
        L1: ;
        a.WriteU16(c.S1 + 2u, (ushort) c.V0);
        // Bit 2 of the contact result increments two global halfwords.
        c.V0 = c.A0 & 4u;
        if (c.V0 != 0u) {
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 29838u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13278u);
            c.A0 = a.ReadU16(c.V0);
            c.V1 = c.V1 + 1u;
            c.A0 = c.A0 + 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 13278u, (ushort) c.V1);
            a.WriteU16(c.V0, (ushort) c.A0);
        }
        // On every 16th counter value, the routine in this slot is called with 1543.
        c.V0 = a.ReadU32(c.S1 + 128u);
        c.V0 = c.V0 & 15u;
        if (c.V0 == 0u) {
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1543u;
            c.RA = 2149281848u;
            Dispatcher.Call(c, m, c.V0);
        }
        // Computes (+6 − 112)/16 rounded toward zero by adding 15 before the arithmetic shift when
        // the difference is negative. For +6 = 255 this is 143>>4 = 8, so the door continues. At
        // 256 it is 9, so the step becomes 3 and +70/+71 are cleared.
        c.A0 = (uint) (short) a.ReadU16(c.S1 + 6u);
        c.V0 = c.A0 - 112u;
        if ((int) c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = c.A0 - 97u;
        }
        c.V0 = (uint) ((int) c.V1 >> 4);
        c.V0 = (uint) ((int) c.V0 < 9 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 3u;
        } else {
            c.V0 = 3u;
            a.WriteU8(c.S1 + 71u, (byte) 0);
            a.WriteU8(c.S1 + 70u, (byte) 0);
            a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        }
        // When the global word is even, the node that FindFirstUnkPrim_are returns from the +124
        // list gets +43 = 1, which adds it to the physics walk.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.RA = 2149281936u;
            FindFirstUnkPrim_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                a.WriteU8(c.S0 + 43u, (byte) c.V0);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u) {
                // When the global word's low four bits are zero, a child is allocated from the
                // range base..base+6016 and built with CreateEntityFromEntity_are(6, door, child).
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149281992u;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 6u;
                } else {
                    c.A0 = 6u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149282016u;
                    CreateEntityFromEntity_are(c, m);
                    c.V0 = 188u;
                    a.WriteU16(c.S0 + 6u, (ushort) c.V0);
                    c.RA = 2149282028u;
                    // The child's +2 becomes the copied value − 8 + (Random & 15), an offset of
                    // −8..+7. It also gets +6 = 188, +48 = 16, +26 = +28 = 192 and byte +25 |= 3.
                    Random_are(c, m);
                    c.V1 = 16u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V1);
                    c.V1 = 192u;
                    c.A0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 15u;
                    a.WriteU16(c.S0 + 28u, (ushort) c.V1);
                    a.WriteU16(c.S0 + 26u, (ushort) c.V1);
                    c.V1 = a.ReadU8(c.S0 + 25u);
                    c.A0 = c.A0 - 8u;
                    c.A0 = c.A0 + c.V0;
                    c.V1 = c.V1 | 3u;
                    a.WriteU16(c.S0 + 2u, (ushort) c.A0);
                    a.WriteU8(c.S0 + 25u, (byte) c.V1);
                }
            }
        }
        L2: ;
        // Only when the 0x800000 flag is set does it walk the +124 list, calling
        // DoorCascadePhysics_are on each node whose +43 is nonzero. A null list start skips the
        // walk.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) {
            c.S0 = a.ReadU32(c.S1 + 124u);
            if (c.S0 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.S0 + 43u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 2149282140u;
                        DoorCascadePhysics_are(c, m);
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
        }
        L3: ;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
