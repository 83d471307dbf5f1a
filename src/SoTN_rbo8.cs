/*
 * Entity, camera and part-placement routines written against a MIPS-style register set in
 * CpuContext and a PSMemory view of RAM. Arguments arrive in A0/A1 and results return in V0.
 * Methods that call others first save RA and the S registers they use in a stack frame below SP,
 * then reload them and release the frame before returning. The entity handlers take an entity
 * pointer in A0 and branch on the halfword at +0x2C: when it is zero, the entity is initialized
 * from a fixed table and filled in from per-variant tables indexed by the halfword at +0x30. The
 * part routines index a table of 0xBC-byte records whose base pointer is read from 0x8006C3B8.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8 {
    /// <summary>
    /// Loads five signed bytes into T8, each overwriting the previous one, with a BIOS syscall
    /// between the second and third reads. Only the byte from 0xFC0 is left in T8 when the
    /// dispatcher is called with target 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80181018(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0xF50u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xF6Cu);
        Bios.Syscall(c, m);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xF88u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xFA4u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xFC0u);
        Dispatcher.Call(c, m, 0x0);
    }
    /// <summary>
    /// Same pattern as the routine above, with no syscall: the byte from 0xEA0 is what remains in
    /// T8 at the dispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801810E8(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0xE20u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xEA0u);
        Dispatcher.Call(c, m, 0x0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801810F8(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0x105Cu);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1078u);
        Dispatcher.Call(c, m, 0x0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801811A8(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0xEA0u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1138u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1154u);
        Dispatcher.Call(c, m, 0x0);
    }
    /// <summary>
    /// Forwards straight to the dispatcher at a fixed target and leaves every register as it was
    /// passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80181310(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, 0x82001900u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801814B4(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1400u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1418u);
        Dispatcher.Call(c, m, 0x0);
    }
    /// <summary>
    /// The syscall runs before either byte load, so T8 ends up holding the sign-extended byte at
    /// 0x1528.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80181588(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        Bios.Syscall(c, m);
        c.T8 = (uint)(sbyte)ram.ReadU8(0xE20u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1528u);
        Dispatcher.Call(c, m, 0x0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80181598(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0x1540u);
        Dispatcher.Call(c, m, 0x0);
    }
    /// <summary>
    /// Both loads read the same address, so T8 gets the same sign-extended byte twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801816F0(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.T8 = (uint)(sbyte)ram.ReadU8(0x15F4u);
        c.T8 = (uint)(sbyte)ram.ReadU8(0x15F4u);
        Dispatcher.Call(c, m, 0x0);
    }
    /// <summary>
    /// Looks up a 20-byte record for the entity in A0, keyed by its halfword at +0x30. On the first
    /// run it copies the record's fields into the entity. On every run it hands the record's word
    /// at +0x10 and the entity to the routine at 0x8019D2E0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801951E8(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // The 0x20-byte frame holds S0, S1 and RA, which are reloaded at the end. S1 keeps the
        // entity pointer across the calls because A0 gets reused.
        c.SP = (uint)((int)(c.SP - 0x20u));
        ram.WriteU32((uint)((int)(c.SP+0x14u)), c.S1);
        c.S1 = c.A0;
        ram.WriteU32((uint)((int)(c.SP+0x18u)), c.RA);
        ram.WriteU32((uint)((int)(c.SP+0x10u)), c.S0);
        c.V1 = ram.ReadU16(c.S1 + 0x30u);
        c.A0 = ram.ReadU16(c.S1 + 0x2Cu);
        // V0 = ((n<<2)+n)<<2 = n*20. For example, n = 3 gives 60, so the record sits at 0x80180AC0
        // + 0x3C = 0x80180AFC.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0xAC0u;
        // S0 is set on both paths so that the shared tail can read record+0x10. Only a zero +0x2C
        // runs the initialization and the field copy.
        if (c.A0 != 0) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA50u;
            c.RA = 0x80195230u;
            RBO8_InitializeEntity(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x0u);
            ram.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU16(c.S0 + 0x2u);
            ram.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU16(c.S0 + 0x4u);
            ram.WriteU16(c.S1 + 0x5Au, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU16(c.S0 + 0x6u);
            ram.WriteU16(c.S1 + 0x16u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ram.ReadU8(c.S0 + 0x8u);
            ram.WriteU8(c.S1 + 0x19u, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 0xAu);
            ram.WriteU8(c.S1 + 0x18u, (byte)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0xCu);
            // A zero word at record+0xC leaves the entity's +0x34 as it was.
            if (c.V0 != 0) {
                ram.WriteU32(c.S1 + 0x34u, c.V0);
            }
        }
        c.A0 = ram.ReadU32(c.S0 + 0x10u);
        c.A1 = c.S1;
        c.RA = 0x80195298u;
        Dispatcher.Call(c, m, 0x8019D2E0u);
        c.RA = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP = (uint)((int)(c.SP + 32u));
    }
    /// <summary>
    /// Per-frame handler for the entity in A0. On first run it initializes the entity and fills
    /// +0x46, +0x47 and +0x7C from byte tables indexed by the halfword at +0x30. Afterwards it may
    /// write four words at 0x800730C0..0x800730CC, taken from a halfword table chosen by the +0x30
    /// value and by which side RBO8_GetSideToPlayer reports.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void RBO8_EntityLockCamera(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = (uint)((int)(c.SP - 0x20u));
        ram.WriteU32((uint)((int)(c.SP+0x10u)), c.S0);
        c.S0 = c.A0;
        ram.WriteU32((uint)((int)(c.SP+0x18u)), c.RA);
        ram.WriteU32((uint)((int)(c.SP+0x14u)), c.S1);
        c.S1 = (uint)(ram.ReadU16(c.S0 + 0x30u) & 0xFFFFu);
        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x2Cu) & 0xFFFFu);
        if (c.V0 == 0) {
            ram.WriteU8(c.S0 + 0x6Du, (byte)0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA44u;
            c.RA = 0x80195400u;
            RBO8_InitializeEntity(c, m);
            c.V1 = c.S1 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = ram.ReadU8(c.At + 0xAFCu);
            // The byte at 0x80180AFC+n decides the layout. When it is zero, +0x46 gets 0x10 and
            // +0x47 gets the byte at 0x80180AF4+n. Otherwise the two are swapped and the nonzero
            // byte is also stored in +0x7C.
            if (c.V0 == 0) {
                ram.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x10u;
                ram.WriteU8(c.S0 + 0x46u, (byte)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = ram.ReadU8(c.At + 0xAF4u);
                ram.WriteU8(c.S0 + 0x47u, (byte)c.V0);
            } else {
                ram.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0 & 0xFFFF));
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = ram.ReadU8(c.At + 0xAF4u);
                c.V0 = 0x10u;
                ram.WriteU8(c.S0 + 0x47u, (byte)c.V0);
                ram.WriteU8(c.S0 + 0x46u, (byte)c.V1);
            }
        } else {
            ram.WriteU8(c.S0 + 0x6Du, (byte)0);
            c.V1 = c.S1 & 0xFFFFu;
            // With n the +0x30 value, the cases are: n < 4 always goes on to the table write. For
            // 4 and 5 the write is skipped while the word at 0x800730C0 is nonzero. For 6 the bit
            // 0x10 test below applies. Any n > 6 goes on to the write. The signed compare is
            // exact, since n is a zero-extended halfword.
            c.V0 = (uint)(((int)c.V1 < (int)4u) ? 1 : 0);
            bool done = false;
            if (c.V0 != 0) {
                c.V0 = (uint)(((int)c.V1 < (int)0x6u) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < (int)0x6u) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x6u;
                    c.V0 = 0x80070000u;
                    c.V0 = ram.ReadU32(c.V0 + 0x30C0u);
                    done = c.V0 != 0;
                } else {
                    c.V0 = 0x6u;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80090000u;
                        c.V0 = ram.ReadU16(c.V0 + 0x7490u);
                        c.V0 = c.V0 & 0x10u;
                        if (c.V0 == 0) {
                            c.V0 = 0x500u;
                        } else {
                            c.V0 = 0x500u;
                            c.At = 0x80070000u;
                            // Clears 0x800730C0, stores 0x500 at 0x800730C8 and advances +0x2C by
                            // one. The done flag then skips the table write for this call.
                            ram.WriteU32(c.At + 0x30C0u, 0u);
                            c.At = 0x80070000u;
                            ram.WriteU32(c.At + 0x30C8u, c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 0x2Cu);
                            c.V0 = c.V0 + 0x1u;
                            ram.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFF));
                            done = true;
                        }
                    }
                }
            }
            if (!done) {
                c.V0 = ram.ReadU16(c.S0 + 0x44u);
                // The table write happens only while the entity's halfword at +0x44 is nonzero.
                if (c.V0 != 0) {
                    c.RA = 0x80195370u;
                    RBO8_GetSideToPlayer(c, m);
                    c.V1 = ram.ReadU16(c.S0 + 0x7Cu);
                    // Either branch turns the side result into a 0 or 4 halfword offset: bit 1
                    // shifted left once when +0x7C is set, otherwise bit 0 shifted left twice.
                    if (c.V1 != 0) {
                        c.V0 = c.V0 & 0x2u;
                        c.V1 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 & 0x1u;
                        c.V1 = c.V0 << 2;
                    }
                    // The index is n*8 + side offset, each entry is four halfwords, and the byte
                    // address is index*2. For example, n = 2 with offset 4 gives index 20 and the
                    // address 0x80180B04 + 40 = 0x80180B2C.
                    c.V0 = c.S1 << 3;
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFFu;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000u;
                    c.V1 = c.V1 + 0xB04u;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = ram.ReadU16(c.V0 + 0x0u);
                    c.V0 = c.V0 + 0x2u;
                    c.At = 0x80070000u;
                    // Each halfword is zero-extended and stored as a full word in the four
                    // consecutive slots.
                    ram.WriteU32(c.At + 0x30C0u, c.V1);
                    c.V1 = ram.ReadU16(c.V0 + 0x0u);
                    c.V0 = c.V0 + 0x2u;
                    c.At = 0x80070000u;
                    ram.WriteU32(c.At + 0x30C4u, c.V1);
                    c.V1 = ram.ReadU16(c.V0 + 0x0u);
                    c.At = 0x80070000u;
                    ram.WriteU32(c.At + 0x30C8u, c.V1);
                    c.V0 = ram.ReadU16(c.V0 + 0x2u);
                    c.At = 0x80070000u;
                    ram.WriteU32(c.At + 0x30CCu, c.V0);
                }
            }
        }
        c.RA = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP = (uint)((int)(c.SP + 32u));
    }
    /// <summary>
    /// Handler for the entity in A0, keyed by the top four bits of its halfword at +0x30 (0..15).
    /// The first run sets it up from per-key tables. Later runs call 0x8019D2E0 with a per-key
    /// word. While +0x44 is nonzero, it also calls a stored routine, tries to spawn an entity and
    /// calls RBO8_ReplaceBreakableWithItemDrop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void RBO8_EntityBreakable(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = (uint)((int)(c.SP - 0x20u));
        ram.WriteU32((uint)((int)(c.SP+0x14u)), c.S1);
        c.S1 = c.A0;
        ram.WriteU32((uint)((int)(c.SP+0x1Cu)), c.RA);
        ram.WriteU32((uint)((int)(c.SP+0x18u)), c.S2);
        ram.WriteU32((uint)((int)(c.SP+0x10u)), c.S0);
        c.V0 = ram.ReadU16(c.S1 + 0x30u);
        c.V1 = ram.ReadU16(c.S1 + 0x2Cu);
        if (c.V1 == 0) {
            // Shifting the halfword right by 12 keeps only bits 12..15. For example, 0x3005 gives
            // key 3.
            c.S0 = c.V0 >> 12;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9FCu;
            c.RA = 0x80195530u;
            RBO8_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            // +0x24 is set to the halfword at 0x80097408 minus 0x14.
            c.V0 = ram.ReadU16(c.V0 + 0x7408u);
            c.V0 = c.V0 - 0x14u;
            ram.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.S0 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // Byte tables at 0x80180BFC and 0x80180BDC supply +0x18 and +0x47. The halfword table
            // at 0x80180BEC, indexed by key*2, supplies +0x54.
            c.V1 = ram.ReadU8(c.At + 0xBFCu);
            ram.WriteU8(c.S1 + 0x18u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU8(c.At + 0xBDCu);
            c.V0 = c.V0 << 1;
            ram.WriteU8(c.S1 + 0x47u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 0xBECu);
            ram.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFF));
        } else {
            c.S0 = c.V0 >> 12;
            c.S2 = c.S0 & 0xFFFFu;
            c.V0 = c.S2 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // A word table at 0x80180BBC is indexed by key*4. Key 3 reads 0x80180BC8.
            c.A0 = ram.ReadU32(c.At + 0xBBCu);
            c.A1 = c.S1;
            c.RA = 0x801954B4u;
            Dispatcher.Call(c, m, 0x8019D2E0u);
            c.V0 = ram.ReadU16(c.S1 + 0x44u);
            if (c.V0 != 0) {
                c.V0 = 0x80040000u;
                // The call target is whatever word is stored at 0x8003C7DC, and it is called with
                // A0 = 0x634.
                c.V0 = ram.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x634u;
                c.RA = 0x801954D8u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                // RBO8_AllocEntity receives the range 0x8007D858 to 0x8007D858+0x1780 and returns
                // the new entity in V0, or zero.
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801954E8u;
                RBO8_AllocEntity(c, m);
                c.S0 = c.V0;
                // When V0 is zero, the copy and the +0x30 write are skipped, but the item-drop
                // replacement below still runs.
                if (c.S0 == 0) {
                    c.A0 = 0x2u;
                } else {
                    c.A0 = 0x2u;
                    c.A1 = c.S0;
                    c.RA = 0x801954FCu;
                    RBO8_CreateEntityFromCurrentEntity(c, m);
                    c.At = 0x80180000u;
                    c.At = c.At + c.S2;
                    c.V0 = ram.ReadU8(c.At + 0xBE4u);
                    // The spawned entity's +0x30 halfword is set from the byte table at
                    // 0x80180BE4, indexed by the key.
                    ram.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFF));
                }
                c.A0 = c.S1;
                c.RA = 0x80195518u;
                RBO8_ReplaceBreakableWithItemDrop(c, m);
            }
        }
        c.RA = ram.ReadU32(c.SP + 28u);
        c.S2 = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP = (uint)((int)(c.SP + 32u));
    }
    /// <summary>
    /// Adds the halfword at 0x80073092, the halfword at A0+6 and the halfword at A1+0x18. A sum
    /// below 0x1C0 writes 0 to A1+0x18 and 0 to A0+0x86. Otherwise it writes 0x1C0 minus the sum
    /// and sets A0+0x86 to 1. For example, 0x100+0x80+0x60 = 0x1E0 stores -0x20 (0xFFFFFFE0) and
    /// flag 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801955A0(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.A3 = c.A0;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU16(c.V0 + 0x3092u);
        c.V1 = ram.ReadU16(c.A3 + 0x6u);
        c.A0 = ram.ReadU16(c.A1 + 0x18u);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 + c.A0;
        // Shifting left then arithmetic right by 16 makes the sum a signed 16-bit value, so a
        // wrapped sum counts as negative and takes the zero path.
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < (int)0x1C0u) ? 1 : 0);
        if (c.V0 != 0) {
            c.A2 = 0x0u;
            c.V0 = 0x0u;
        } else {
            c.A2 = 0x0u;
            c.V0 = 0x1C0u;
            c.V0 = c.V0 - c.V1;
            c.A2 = 0x1u;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A halfword is read from A1+0x18, but a full sign-extended word is written back there.
        ram.WriteU32(c.A1 + 0x18u, c.V0);
        ram.WriteU16(c.A3 + 0x86u, (ushort)(c.A2 & 0xFFFF));
    }
    /// <summary>
    /// Returns 0 in V0 when the signed halfwords at 0x8007308E and A0+2, plus 0x50 if A1 is nonzero
    /// or minus 0x50 if it is zero, lie in 0x30..0x1F0. Otherwise it returns 2. The 0x28-byte frame
    /// is reserved and released without being used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_801955F8(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = (uint)((int)(c.SP - 0x28u));
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)ram.ReadU16(c.V1 + 0x308Eu);
        c.V0 = (uint)(short)ram.ReadU16(c.A0 + 0x2u);
        c.A0 = 0x0u;
        if (c.A1 == 0) {
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 - 0x50u;
        } else {
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 + 0x50u;
        }
        c.V0 = c.V0 - 0x30u;
        // Subtracting 0x30 and then comparing unsigned against 0x1C1 tests both bounds at once.
        // For example, 0x10 - 0x50 = -0x40, minus 0x30 wraps to a huge value, so the result is 2.
        c.V0 = (uint)((c.V0 < 0x1C1u) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.A0 = c.A0 | 0x2u;
            c.V0 = c.A0;
        }
        c.SP = (uint)((int)(c.SP + 40u));
    }
    /// <summary>
    /// Writes A0 to the halfword at +0x2C of the record at the pointer read from 0x8006C3B8, clears
    /// +0x2E, +0x50 and +0x52, then clears halfwords in the +0xB0..+0xBA range.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80195644(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
        c.A1 = 0x0u;
        c.V1 = c.V0;
        ram.WriteU16(c.V1 + 0x2Cu, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.V1 + 0x2Eu, (ushort)0);
        ram.WriteU16(c.V1 + 0x50u, (ushort)0);
        ram.WriteU16(c.V1 + 0x52u, (ushort)0);
        // The loop runs four times with the cursor moving 2 bytes each pass. Offsets B0..B6 and
        // B4..BA overlap, so six distinct halfwords end up cleared.
        while (true) {
            Interrupts.Poll(c, m);
            ram.WriteU16(c.V1 + 0xB0u, (ushort)0);
            ram.WriteU16(c.V1 + 0xB4u, (ushort)0);
            c.A1 = c.A1 + 0x1u;
            c.V0 = (uint)(((int)c.A1 < (int)0x4u) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.V1 + 0x2u;
        }
        c.V1 = c.V1 + 0x2u;
    }
    /// <summary>
    /// Performs only the halfword clearing loop of the routine above, on the same record, without
    /// touching +0x2C or the other fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80195684(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.A0 = 0x0u;
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
        while (true) {
            Interrupts.Poll(c, m);
            ram.WriteU16(c.V1 + 0xB0u, (ushort)0);
            ram.WriteU16(c.V1 + 0xB4u, (ushort)0);
            c.A0 = c.A0 + 0x1u;
            c.V0 = (uint)(((int)c.A0 < (int)0x4u) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.V1 + 0x2u;
        }
        c.V1 = c.V1 + 0x2u;
    }
    /// <summary>
    /// Walks a zero-terminated list of halfword record indexes at A0 and calls RBO8_polarPlacePart
    /// for each record whose byte at +0xA8 is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void RBO8_polarPlacePartsList(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = (uint)((int)(c.SP - 0x28u));
        ram.WriteU32((uint)((int)(c.SP+0x20u)), c.S0);
        c.S0 = c.A0;
        ram.WriteU32((uint)((int)(c.SP+0x24u)), c.RA);
        while (true) {
            // The halfword is read both signed and unsigned. The signed copy tests for the zero
            // terminator, and the unsigned one is shifted to form the index.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x0u);
            c.V1 = ram.ReadU16(c.S0 + 0x0u);
            if (c.V0 == 0) {
                break;
            }
            c.V1 = c.V1 << 16;
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V1 >> 16);
            // ((i*2+i)<<4 - i)<<2 = i*188 = i*0xBC, which is the record size. For example, index 3
            // lands at base+564.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
            c.V0 = c.V0 << 2;
            c.A0 = c.V0 + c.V1;
            c.V0 = ram.ReadU8(c.A0 + 0xA8u);
            // A nonzero byte at +0xA8 skips the record, but the list cursor still advances.
            if (c.V0 != 0) {
                c.S0 = c.S0 + 0x2u;
            } else {
                c.S0 = c.S0 + 0x2u;
                c.RA = 0x80195704u;
                RBO8_polarPlacePart(c, m);
            }
        }
        c.V1 = c.V1 << 16;
        c.RA = ram.ReadU32(c.SP + 36u);
        c.S0 = ram.ReadU32(c.SP + 32u);
        c.SP = (uint)((int)(c.SP + 40u));
    }
    /// <summary>
    /// Reads a halfword list at A0. Records named by entries 1 and 0 and the fixed record 1
    /// (base+0xBC) go through func_801A50D8. Records named by entries 2 and 3 are placed. A
    /// zero-terminated tail from entry 4 on is then placed, with entries equal to 0xFF skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_80195728(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = (uint)((int)(c.SP - 0x30u));
        ram.WriteU32((uint)((int)(c.SP+0x20u)), c.S0);
        c.S0 = c.A0;
        ram.WriteU32((uint)((int)(c.SP+0x28u)), c.RA);
        ram.WriteU32((uint)((int)(c.SP+0x24u)), c.S1);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x2u);
        // Uses the same i*0xBC record stride as RBO8_polarPlacePartsList.
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x80195768u;
        func_801A50D8(c, m);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x0u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x80195794u;
        func_801A50D8(c, m);
        c.A0 = 0x80070000u;
        c.A0 = ram.ReadU32(c.A0 - 0x3C48u);
        c.A0 = c.A0 + 0xBCu;
        c.RA = 0x801957A4u;
        func_801A50D8(c, m);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x4u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801957D0u;
        RBO8_polarPlacePart(c, m);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x6u);
        // The cursor moves past the four fixed entries before the tail is read. Entry 3 has
        // already been loaded at this point.
        c.S0 = c.S0 + 0x8u;
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801957FCu;
        RBO8_polarPlacePart(c, m);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x0u);
        c.V1 = ram.ReadU16(c.S0 + 0x0u);
        // If the first tail entry is zero, nothing more is placed. Unlike
        // RBO8_polarPlacePartsList, the +0xA8 byte is never checked here.
        if (c.V0 == 0) {
            c.S1 = 0xFFu;
        } else {
            c.S1 = 0xFFu;
            c.V0 = c.V1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                // An entry equal to 0xFF is passed over without a call, and the cursor still steps
                // by 2.
                if (c.V0 == c.S1) {
                    c.S0 = c.S0 + 0x2u;
                } else {
                    c.S0 = c.S0 + 0x2u;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 0x80070000u;
                    c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x80195840u;
                    RBO8_polarPlacePart(c, m);
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x0u);
                c.V1 = ram.ReadU16(c.S0 + 0x0u);
                // A zero halfword ends the tail, and the frame is then restored.
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.RA = ram.ReadU32(c.SP + 40u);
        c.S1 = ram.ReadU32(c.SP + 36u);
        c.S0 = ram.ReadU32(c.SP + 32u);
        c.SP = (uint)((int)(c.SP + 48u));
    }
}
