/*
 * Five entity handlers share one register-style convention: each takes an entity record pointer in
 * A0, saves RA and the S registers it uses in a stack frame, branches on the entity's step
 * halfword at 0x2C (Lightning also uses 0x2E), and restores the frame before returning. On step 0
 * each calls InitializeEntity_np3 with its own table address, then fills entity fields from tables
 * indexed by the parameter halfword at 0x30. Later steps animate through AnimateEntity_np3, spawn
 * children with AllocEntity_np3 and CreateEntityFromCurrentEntity_np3, or write shared global
 * bytes. CpuContext is shared with every callee, so A0/A1 must be loaded before each call and V0
 * holds its result afterwards; the IMemory passed in must be a PSMemory.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_np3
{
    /// <summary>
    /// Picks a 20-byte record by the parameter at 0x30. On step 0 it initializes the entity and
    /// copies the record's fields into it. On every call it animates the entity with the record's
    /// animation pointer at offset 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NP3_EntityBackgroundBlock(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory) m;
        c.SP -= 0x20;
        ps.WriteU32((uint) (c.SP + 0x0014), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((uint) (c.SP + 0x0018), c.RA);
        ps.WriteU32((uint) (c.SP + 0x0010), c.S0);
        c.V1 = ps.ReadU16((uint) (c.S1 + 0x0030));
        c.A0 = ps.ReadU16((uint) (c.S1 + 0x002C));
        // Computes param*20 as ((param*4)+param)*4; for example, param 3 gives 12, then 15, then
        // 60 (0x3C) bytes past the table base.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0xC10;
        // Both branches set S0, because the animation pointer read after the branch needs the
        // record on every step, not only on step 0.
        if (c.A0 != 0) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA90;
            c.RA = 0x801B24B4;
            InitializeEntity_np3(c, m);
            // The record layout is u16@0 to 0x54, u16@2 to 0x24, u8@4 and u8@5 widened to
            // halfwords at 0x14 and 0x5A, u16@6 to 0x16, and bytes @8 and @0xA to 0x19 and 0x18.
            c.V0 = ps.ReadU16((uint) (c.S0 + 0x0000));
            ps.WriteU16((uint) (c.S1 + 0x0054), (ushort) c.V0);
            c.V0 = ps.ReadU16((uint) (c.S0 + 0x0002));
            ps.WriteU16((uint) (c.S1 + 0x0024), (ushort) c.V0);
            c.V0 = ps.ReadU8((uint) (c.S0 + 0x0004));
            ps.WriteU16((uint) (c.S1 + 0x0014), (ushort) c.V0);
            c.V0 = ps.ReadU8((uint) (c.S0 + 0x0005));
            ps.WriteU16((uint) (c.S1 + 0x005A), (ushort) c.V0);
            c.V0 = ps.ReadU16((uint) (c.S0 + 0x0006));
            ps.WriteU16((uint) (c.S1 + 0x0016), (ushort) c.V0);
            c.V0 = ps.ReadU8((uint) (c.S0 + 0x0008));
            ps.WriteU8((uint) (c.S1 + 0x0019), (byte) c.V0);
            c.V0 = ps.ReadU8((uint) (c.S0 + 0x000A));
            ps.WriteU8((uint) (c.S1 + 0x0018), (byte) c.V0);
            c.V0 = ps.ReadU32((uint) (c.S0 + 0x000C));
            // A zero word in the record leaves whatever InitializeEntity_np3 put at 0x34
            // unchanged.
            if (c.V0 != 0) {
                ps.WriteU32((uint) (c.S1 + 0x0034), c.V0);
            }
        }
        c.A0 = ps.ReadU32((uint) (c.S0 + 0x0010));
        c.A1 = c.S1;
        c.RA = 0x801B2528;
        AnimateEntity_np3(c, m);
        c.RA = ps.ReadU32((uint) (c.SP + 0x0018));
        c.S1 = ps.ReadU32((uint) (c.SP + 0x0014));
        c.S0 = ps.ReadU32((uint) (c.SP + 0x0010));
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Clears byte 0x6D on every call. Step 0 initializes the entity and sets bytes 0x46/0x47 and
    /// halfword 0x7C from byte tables indexed by the parameter. Later steps pick one of two
    /// four-halfword entries per parameter, chosen by GetSideToPlayer_np3, and store it into the
    /// four words at 0x800730C0..0x800730CC. Parameters 4 to 6 add gating conditions first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NP3_EntityLockCamera(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory) m;
        c.SP -= 0x20;
        ps.WriteU32((uint) (c.SP + 0x0010), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((uint) (c.SP + 0x0018), c.RA);
        ps.WriteU32((uint) (c.SP + 0x0014), c.S1);
        c.S1 = ps.ReadU16((uint) (c.S0 + 0x0030));
        c.V0 = ps.ReadU16((uint) (c.S0 + 0x002C));
        if (c.V0 == 0) {
            ps.WriteU8((uint) (c.S0 + 0x006D), 0);
        } else {
            ps.WriteU8((uint) (c.S0 + 0x006D), 0);
            // Parameters 0 to 3, and any above 6, go straight to L1. Parameters 4 and 5 go to L1
            // only while the word at 0x800730C0 is zero, and return otherwise. Parameter 6 first
            // tests a flag at L0.
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = (c.V1 < 4) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = (c.V1 < 6) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 6) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x6;
                } else {
                    c.V0 = 0x6;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32((uint) (c.V0 + 0x30C0));
                if (c.V0 != 0) {
                    goto L2;
                }
                goto L1;
            L0:;
                // For parameter 6, if bit 0x10 of the halfword at 0x80097490 is set, the code
                // zeroes 0x800730C0, stores 0x500 at 0x800730C8, advances the step and returns. If
                // the bit is clear, it falls through to L1.
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU16((uint) (c.V0 + 0x7490));
                c.V0 = c.V0 & 0x0010;
                if (c.V0 == 0) {
                    c.V0 = 0x500;
                } else {
                    c.V0 = 0x500;
                    c.At = 0x80070000;
                    ps.WriteU32((uint) (c.At + 0x30C0), 0);
                    c.At = 0x80070000;
                    ps.WriteU32((uint) (c.At + 0x30C8), c.V0);
                    c.V0 = ps.ReadU16((uint) (c.S0 + 0x002C));
                    c.V0 = c.V0 + 1;
                    ps.WriteU16((uint) (c.S0 + 0x002C), (ushort) c.V0);
                    goto L2;
                }
            }
        L1:;
            // When halfword 0x44 is zero, nothing is written and the call returns.
            c.V0 = ps.ReadU16((uint) (c.S0 + 0x0044));
            if (c.V0 == 0) {
                goto L2;
            }
            c.RA = 0x801B2600;
            GetSideToPlayer_np3(c, m);
            // Halfword 0x7C, set on step 0, selects which bit of GetSideToPlayer_np3's result
            // matters. Either path yields an extra offset of 0 or 4 halfwords.
            c.V1 = ps.ReadU16((uint) (c.S0 + 0x007C));
            if (c.V1 != 0) {
                c.V0 = c.V0 & 0x0002;
                c.V1 = c.V0 << 1;
            } else {
                c.V0 = c.V0 & 0x0001;
                c.V1 = c.V0 << 2;
            }
            // The entry index is param*8 plus 0 or 4, and it is doubled into a byte offset. For
            // example, param 2 with the chosen bit set gives 16+4=20, so four halfwords are read
            // starting 40 bytes into the table at 0x80180DA8.
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0xDA8;
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU16((uint) (c.V0 + 0x0000));
            c.V0 = c.V0 + 0x0002;
            // Each of the four halfwords is widened into a separate 32-bit global, in order
            // 0x30C0, 0x30C4, 0x30C8, 0x30CC.
            c.At = 0x80070000;
            ps.WriteU32((uint) (c.At + 0x30C0), c.V1);
            c.V1 = ps.ReadU16((uint) (c.V0 + 0x0000));
            c.V0 = c.V0 + 0x0002;
            c.At = 0x80070000;
            ps.WriteU32((uint) (c.At + 0x30C4), c.V1);
            c.V1 = ps.ReadU16((uint) (c.V0 + 0x0000));
            c.At = 0x80070000;
            ps.WriteU32((uint) (c.At + 0x30C8), c.V1);
            c.V0 = ps.ReadU16((uint) (c.V0 + 0x0002));
            c.At = 0x80070000;
            ps.WriteU32((uint) (c.At + 0x30CC), c.V0);
            goto L2;
        }
        // This is step 0. The byte at 0x80180DA0+param goes into 0x7C, and the byte at
        // 0x80180D98+param goes into 0x46 or 0x47, whichever one does not receive 0x10.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xA84;
        c.RA = 0x801B2690;
        InitializeEntity_np3(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = ps.ReadU8((uint) (c.At + 0x0DA0));
        // When 0x7C is zero, 0x46 gets 0x10 and 0x47 gets the table byte; when 0x7C is nonzero,
        // those two assignments are swapped.
        if (c.V0 == 0) {
            ps.WriteU16((uint) (c.S0 + 0x007C), (ushort) c.V0);
        } else {
            ps.WriteU16((uint) (c.S0 + 0x007C), (ushort) c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU8((uint) (c.At + 0x0D98));
            c.V0 = 0x10;
            ps.WriteU8((uint) (c.S0 + 0x0047), (byte) c.V0);
            ps.WriteU8((uint) (c.S0 + 0x0046), (byte) c.V1);
            goto L2;
        }
        c.V0 = 0x10;
        ps.WriteU8((uint) (c.S0 + 0x0046), (byte) c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = ps.ReadU8((uint) (c.At + 0x0D98));
        ps.WriteU8((uint) (c.S0 + 0x0047), (byte) c.V0);
    L2:;
        c.RA = ps.ReadU32((uint) (c.SP + 0x0018));
        c.S1 = ps.ReadU32((uint) (c.SP + 0x0014));
        c.S0 = ps.ReadU32((uint) (c.SP + 0x0010));
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Uses the top four bits of the parameter at 0x30 as a type index from 0 to 15. Step 0
    /// initializes the entity and sets its fields from per-type tables. Later steps animate it;
    /// once halfword 0x44 is nonzero, the code makes an indirect call, spawns an optional child and
    /// replaces the entity with an item drop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakable_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory) m;
        c.SP -= 0x20;
        ps.WriteU32((uint) (c.SP + 0x0014), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((uint) (c.SP + 0x001C), c.RA);
        ps.WriteU32((uint) (c.SP + 0x0018), c.S2);
        ps.WriteU32((uint) (c.SP + 0x0010), c.S0);
        c.V0 = ps.ReadU16((uint) (c.S1 + 0x0030));
        c.V1 = ps.ReadU16((uint) (c.S1 + 0x002C));
        if (c.V1 == 0) {
            // Only bits 12 to 15 survive; for example, param 0x3005 gives type 3, so the byte
            // tables are read at +3, the halfword table at +6 and the word table at +12.
            c.S0 = c.V0 >> 12;
        } else {
            c.S0 = c.V0 >> 12;
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // Per-type animation pointers, 4 bytes each, are read from 0x80180E28.
            c.A0 = ps.ReadU32((uint) (c.At + 0x0E28));
            c.A1 = c.S1;
            c.RA = 0x801B2744;
            AnimateEntity_np3(c, m);
            c.V0 = ps.ReadU16((uint) (c.S1 + 0x0044));
            if (c.V0 == 0) {
                goto L0;
            }
            // Calls the routine whose address is stored at 0x8003C7DC, with A0 = 0x634.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32((uint) (c.V0 - 0x3824));
            c.A0 = 0x634;
            c.RA = 0x801B2768;
            Dispatcher.Call(c, m, c.V0);
            // The range from 0x8007D858 to 0x1780 bytes beyond it is the region AllocEntity_np3
            // searches. It returns zero when no entity can be allocated, and the child is skipped
            // in that case.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B2778;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                // The child's parameter at 0x30 comes from the per-type byte table at 0x80180E50.
                c.A1 = c.S0;
                c.RA = 0x801B278C;
                CreateEntityFromCurrentEntity_np3(c, m);
                c.At = 0x80180000;
                c.At = c.At + c.S2;
                c.V0 = ps.ReadU8((uint) (c.At + 0x0E50));
                ps.WriteU16((uint) (c.S0 + 0x0030), (ushort) c.V0);
            }
            // ReplaceBreakableWithItemDrop_np3 runs whether or not the child allocation succeeded.
            c.A0 = c.S1;
            c.RA = 0x801B27A8;
            ReplaceBreakableWithItemDrop_np3(c, m);
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xA3C;
        c.RA = 0x801B27C0;
        InitializeEntity_np3(c, m);
        c.V0 = 0x80090000;
        // Halfword 0x24 is set to the halfword at 0x80097408 minus 0x14.
        c.V0 = ps.ReadU16((uint) (c.V0 + 0x7408));
        c.V0 = c.V0 - 0x14;
        ps.WriteU16((uint) (c.S1 + 0x0024), (ushort) c.V0);
        c.V0 = c.S0 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8((uint) (c.At + 0x0E68));
        ps.WriteU8((uint) (c.S1 + 0x0018), (byte) c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8((uint) (c.At + 0x0E48));
        c.V0 = c.V0 << 1;
        ps.WriteU8((uint) (c.S1 + 0x0047), (byte) c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16((uint) (c.At + 0x0E58));
        ps.WriteU16((uint) (c.S1 + 0x0054), (ushort) c.V0);
    L0:;
        c.RA = ps.ReadU32((uint) (c.SP + 0x001C));
        c.S2 = ps.ReadU32((uint) (c.SP + 0x0018));
        c.S1 = ps.ReadU32((uint) (c.SP + 0x0014));
        c.S0 = ps.ReadU32((uint) (c.SP + 0x0010));
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// On step 0, initializes the entity, stores the byte triple 0x10, 0x08, 0x38 at 0x7C..0x7E,
    /// and falls into the step-1 code in the same call. Step 1 copies the entity's triple into two
    /// global triples, at 0x8003CB25 and 0x80054319. Any other step does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId16_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory) m;
        c.SP -= 0x18;
        ps.WriteU32((uint) (c.SP + 0x0010), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((uint) (c.SP + 0x0014), c.RA);
        c.V1 = ps.ReadU16((uint) (c.S0 + 0x002C));
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xA60;
        c.RA = 0x801B2870;
        InitializeEntity_np3(c, m);
        c.V0 = 0x10;
        ps.WriteU8((uint) (c.S0 + 0x007C), (byte) c.V0);
        c.V0 = 0x8;
        ps.WriteU8((uint) (c.S0 + 0x007D), (byte) c.V0);
        c.V0 = 0x38;
        ps.WriteU8((uint) (c.S0 + 0x007E), (byte) c.V0);
    L0:;
        // These are the same two global triples that EntityBackgroundLightning_np3 overwrites with
        // fixed values.
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007C));
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DB), (byte) c.V0);
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007D));
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DA), (byte) c.V0);
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007E));
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34D9), (byte) c.V0);
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007C));
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x4319), (byte) c.V0);
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007D));
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431A), (byte) c.V0);
        c.V0 = ps.ReadU8((uint) (c.S0 + 0x007E));
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431B), (byte) c.V0);
    L1:;
        c.RA = ps.ReadU32((uint) (c.SP + 0x0014));
        c.S0 = ps.ReadU32((uint) (c.SP + 0x0010));
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Runs a two-level state machine. Step 0 initializes the entity and either jumps to step 4,
    /// when param bit 0x100 is set, or runs the step-1 code at once. Step 4 keeps the global
    /// triples at 0x10, 0x08, 0x38. Step 1 cycles substep 0x2E: 0 spawns two children, 1 animates
    /// and updates colour halfwords, 2 counts down and then resets the substep with SetSubStep_np3.
    /// Steps 2, 3 and above 4 return at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBackgroundLightning_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory) m;
        c.SP -= 0x28;
        ps.WriteU32((uint) (c.SP + 0x0014), c.S1);
        c.S1 = c.A0;
        ps.WriteU32((uint) (c.SP + 0x0024), c.RA);
        ps.WriteU32((uint) (c.SP + 0x0020), c.S4);
        ps.WriteU32((uint) (c.SP + 0x001C), c.S3);
        ps.WriteU32((uint) (c.SP + 0x0018), c.S2);
        ps.WriteU32((uint) (c.SP + 0x0010), c.S0);
        // Step 1 goes to the substep code, step 0 goes to initialization, step 4 goes to L1 with
        // A0 = 0x10, and every other step returns.
        c.V1 = ps.ReadU16((uint) (c.S1 + 0x002C));
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
        } else {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L2;
                }
            } else {
                c.V0 = 0x4;
                if (c.V1 == c.V0) {
                    c.A0 = 0x10;
                    goto L1;
                }
                c.A0 = 0x10;
                goto L2;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA6C;
            c.RA = 0x801B2950;
            InitializeEntity_np3(c, m);
            c.V0 = 0x80;
            ps.WriteU16((uint) (c.S1 + 0x0080), (ushort) c.V0);
            c.V0 = 0xF;
            // Sets bit 0 of the shared byte at 0x8003BE23 without changing its other bits.
            c.V1 = 0x80040000;
            c.V1 = c.V1 - 0x41DD;
            ps.WriteU16((uint) (c.S1 + 0x0056), (ushort) c.V0);
            c.V0 = ps.ReadU8((uint) (c.V1 + 0x0000));
            c.V0 = c.V0 | 0x0001;
            ps.WriteU8((uint) (c.V1 + 0x0000), (byte) c.V0);
            c.V0 = ps.ReadU16((uint) (c.S1 + 0x0030));
            c.V0 = c.V0 & 0x0100;
            // If bit 0x100 is clear, this same call goes on into substep handling.
            if (c.V0 == 0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                ps.WriteU16((uint) (c.S1 + 0x002C), (ushort) c.V0);
                goto L2;
            }
        }
        // Substep 1 skips the spawn block, substep 0 spawns, substep 2 goes to L0, and any other
        // substep returns.
        c.V1 = ps.ReadU16((uint) (c.S1 + 0x002E));
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
        } else {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L2;
                }
            } else {
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.A0 = 0x10;
                    goto L0;
                }
                c.A0 = 0x10;
                goto L2;
            }
            // Both children are taken from the same entity range that EntityBreakable_np3 uses.
            // Either allocation may fail independently.
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 0x27A8;
            c.A0 = c.S2;
            c.S4 = c.S2 + 0x1780;
            c.A1 = c.S4;
            c.RA = 0x801B29E8;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x28;
            } else {
                c.A0 = 0x28;
                c.A1 = c.S0;
                c.RA = 0x801B29FC;
                CreateEntityFromCurrentEntity_np3(c, m);
                c.RA = 0x801B2A04;
                Dispatcher.Call(c, m, 0x801B90BC);
                // The low two bits of the 0x801B90BC result choose one of four byte pairs at
                // 0x80180EA4. These set the first child's halfwords 0x02 and 0x06.
                c.S3 = c.V0 & 0x0003;
                c.V0 = c.S3 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = ps.ReadU8((uint) (c.At + 0x0EA4));
                ps.WriteU16((uint) (c.S0 + 0x0002), (ushort) c.V1);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8((uint) (c.At + 0x0EA5));
                ps.WriteU16((uint) (c.S0 + 0x0006), (ushort) c.V0);
            }
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.RA = 0x801B2A40;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x29;
            } else {
                c.A0 = 0x29;
                c.A1 = c.S0;
                c.RA = 0x801B2A54;
                CreateEntityFromCurrentEntity_np3(c, m);
                // The second child receives the same index in 0x30, except that 3 is replaced by
                // 0, so it only ever gets 0, 1 or 2.
                c.V0 = (c.S3 < 0x3) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S3 = 0;
                }
                ps.WriteU16((uint) (c.S0 + 0x0030), (ushort) c.S3);
            }
            // The substep is advanced from 0 to 1 whether or not either spawn succeeded, and the
            // animation below still runs in this call.
            c.V0 = ps.ReadU16((uint) (c.S1 + 0x002E));
            c.V0 = c.V0 + 0x1;
            ps.WriteU16((uint) (c.S1 + 0x002E), (ushort) c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xE94;
        c.A1 = c.S1;
        c.RA = 0x801B2A88;
        AnimateEntity_np3(c, m);
        // When AnimateEntity_np3 returns 0, halfword 0x80 is loaded with a countdown of 0x40 to
        // 0xBF (random & 0x7F, plus 0x40), and the substep moves to 2.
        if (c.V0 == 0) {
            c.RA = 0x801B2A98;
            Dispatcher.Call(c, m, 0x801B90BC);
            c.V0 = c.V0 & 0x007F;
            c.V1 = ps.ReadU16((uint) (c.S1 + 0x002E));
            c.V0 = c.V0 + 0x40;
            ps.WriteU16((uint) (c.S1 + 0x0080), (ushort) c.V0);
            c.V1 = c.V1 + 0x1;
            ps.WriteU16((uint) (c.S1 + 0x002E), (ushort) c.V1);
        }
        // Walks 4-byte records at 0x80180E78 until a record whose first byte is 0xFF. If the first
        // record already has that byte, no copying happens.
        c.A2 = 0x80180000;
        c.A2 = c.A2 + 0xE78;
        c.V1 = 0xFF;
        c.V0 = ps.ReadU8((uint) (c.A2 + 0x0000));
        c.A0 = (uint) (short) ps.ReadU16((uint) (c.S1 + 0x0056));
        if (c.V0 == c.V1) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            c.A1 = 0x80040000;
            c.A1 = c.A1 - 0x3EFC;
            c.T0 = c.A1 + 0x400;
            c.A3 = 0xFF;
            c.V0 = c.A2 + c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = ps.ReadU8((uint) (c.A2 + 0x0000));
                c.A2 = c.A2 + 0x4;
                // For each record, the destination index is byte 0, and the source index is the
                // byte at offset A0+1 from the record start, where A0 is the sign-extended
                // halfword 0x56. The halfword at 0x8003C504 plus source*2 is copied to 0x8003C104
                // plus dest*2; for example, dest 5 and source 9 copy from +18 into +10.
                c.V0 = ps.ReadU8((uint) (c.V0 + 0x0001));
                c.V1 = c.V1 << 1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.T0;
                c.V0 = ps.ReadU16((uint) (c.V0 + 0x0000));
                c.V1 = c.V1 + c.A1;
                ps.WriteU16((uint) (c.V1 + 0x0000), (ushort) c.V0);
                c.V0 = ps.ReadU8((uint) (c.A2 + 0x0000));
                if (c.V0 == c.A3) {
                    break;
                }
                c.V0 = c.A2 + c.A0;
            }
            c.V0 = c.A2 + c.A0;
            c.V0 = 0x1;
        }
        // After the copy, only halfword 0x56 equal to 1 selects the 0x30, 0x30, 0x48 triple. Any
        // other value takes L1's 0x10, 0x08, 0x38.
        if (c.A0 != c.V0) {
            c.A0 = 0x10;
            goto L1;
        }
        c.A0 = 0x10;
        c.V0 = 0x30;
        c.V1 = 0x48;
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DB), (byte) c.V0);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DA), (byte) c.V0);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34D9), (byte) c.V1);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x4319), (byte) c.V0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431A), (byte) c.V0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431B), (byte) c.V1);
        goto L2;
    L0:;
        c.V1 = 0x8;
        c.V0 = 0x38;
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DB), (byte) c.A0);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DA), (byte) c.V1);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34D9), (byte) c.V0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x4319), (byte) c.A0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431A), (byte) c.V1);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431B), (byte) c.V0);
        // Decrements the countdown each call in substep 2. Only the low 16 bits are tested, so
        // SetSubStep_np3(0) fires when they reach zero; a start value of 0x65 takes 101 calls.
        c.V0 = ps.ReadU16((uint) (c.S1 + 0x0080));
        c.V0 = c.V0 - 0x1;
        ps.WriteU16((uint) (c.S1 + 0x0080), (ushort) c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L2;
        }
        c.A0 = 0;
        c.RA = 0x801B2BBC;
        SetSubStep_np3(c, m);
        goto L2;
    // Step 4 and substep 1 with 0x56 not equal to 1 both end here with the 0x10, 0x08, 0x38
    // triple.
    L1:;
        c.V1 = 0x8;
        c.V0 = 0x38;
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DB), (byte) c.A0);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34DA), (byte) c.V1);
        c.At = 0x80040000;
        ps.WriteU8((uint) (c.At - 0x34D9), (byte) c.V0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x4319), (byte) c.A0);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431A), (byte) c.V1);
        c.At = 0x80050000;
        ps.WriteU8((uint) (c.At + 0x431B), (byte) c.V0);
    L2:;
        c.RA = ps.ReadU32((uint) (c.SP + 0x0024));
        c.S4 = ps.ReadU32((uint) (c.SP + 0x0020));
        c.S3 = ps.ReadU32((uint) (c.SP + 0x001C));
        c.S2 = ps.ReadU32((uint) (c.SP + 0x0018));
        c.S1 = ps.ReadU32((uint) (c.SP + 0x0014));
        c.S0 = ps.ReadU32((uint) (c.SP + 0x0010));
        c.SP = c.SP + 0x28;
    }
}
