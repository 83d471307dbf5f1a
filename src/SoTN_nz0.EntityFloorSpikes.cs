/*
 * Update routines for entity records, working on the register context `c` and memory `m`. Each
 * takes an entity address in A0, keeps it in a saved register, and branches on the 16-bit step
 * value at offset 44. Step 0 calls InitializeEntity_nz0 and fills fixed fields. Later steps
 * animate through AnimateEntity_nz0, spawn children through AllocEntity_nz0 and a routine at a
 * fixed address reached via Dispatcher.Call, and advance the step with SetStep_nz0 or by
 * incrementing offset 44. Every method opens a stack frame on c.SP, saves RA and the saved
 * registers it uses, and restores them at its single exit.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_nz0 {
    /// <summary>
    /// Moves the halfword at offset 6 between a stored limit and 28 units past it, with the
    /// direction chosen by the word at offset 132. It also keeps a linked 52-byte record at offset
    /// 124 placed 16 units off the position halfwords at 2 and 6. Step 0 initialises, writes two
    /// grid cells and claims the record, then falls into the movement code in the same call. Steps
    /// above 1 skip movement but still update the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFloorSpikes(CpuContext c, IMemory m) {var T=(PSMemory)m;
        // S0 is saved because it holds the entity pointer for the whole call, and RA because the
        // calls below overwrite it; both are restored at the end.
        c.SP = c.SP - 40u;
        T.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        T.WriteU32(c.SP + 36u, c.RA);
        c.V1 = T.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        // moving is fixed from the step read here, before any call, so step 0 also runs the
        // movement block afterward unless the entity is destroyed.
        bool moving = c.V1 == 0u || c.V1 == c.V0;
        // destroyed skips everything after init, including the record update that reads the
        // pointer at offset 124, which is never set on that path.
        bool destroyed = false;
        if (c.V1 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3064u;
            c.RA = 2149266132u;
            InitializeEntity_nz0(c, m);
            c.V0 = 12u;
            c.V1 = 1u;
            T.WriteU8(c.S0 + 70u, (byte)c.V0);
            T.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 7u;
            T.WriteU16(c.S0 + 64u, (ushort)c.V0);
            // Offset 128 keeps the spawn-time signed halfword at 6 plus a global signed halfword.
            // The movement code adds the same global to the current position before comparing, so
            // the limit stays put while that global changes. Example: position 100 and global 20
            // store 120.
            c.V0 = (uint)(short)T.ReadU16(c.S0 + 6u);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12434u;
            T.WriteU16(c.S0 + 66u, (ushort)c.V1);
            T.WriteU16(c.S0 + 60u, (ushort)c.V1);
            c.V1 = (uint)(short)T.ReadU16(c.A0);
            c.V0 = c.V0 + c.V1;
            T.WriteU32(c.S0 + 128u, c.V0);
            // The grid row is (position − 4 + global) shifted right 4 arithmetically, so each cell
            // spans 16 units. It is multiplied by a global word as a signed 64-bit product split
            // into LO and HI, and only LO is used. Example: 100 − 4 + 0 = 96, and 96 >> 4 = 6.
            c.V0 = (uint)(short)T.ReadU16(c.S0 + 6u);
            c.V1 = (uint)(short)T.ReadU16(c.A0);
            c.A0 = c.V0 - 4u;
            c.A0 = c.A0 + c.V1;
            c.V1 = 2147942400u;
            c.V1 = T.ReadU32(c.V1 + 12452u);
            c.V0 = (uint)((int)c.A0 >> 4);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = 258u;
            // The column is (halfword at 2 − 4 + global at 12430) >> 4, and the cell index is
            // column + (LO << 4). Example: row product 192 gives 3072, plus column 10 gives 3082.
            // This is doubled to 6164 bytes because cells are halfwords at the base pointer read
            // from 12420.
            c.V1 = (uint)(short)T.ReadU16(c.S0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)T.ReadU16(c.V0 + 12430u);
            c.V1 = c.V1 - 4u;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = 2147942400u;
            c.V0 = T.ReadU32(c.V0 + 12420u);
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 + c.V0;
            // Writes 258 into the cell and 259 into the next halfword; the base pointer is read
            // again before the second write.
            T.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = 2147942400u;
            c.V0 = T.ReadU32(c.V0 + 12420u);
            c.A1 = 1u;
            c.V1 = c.V1 + c.V0;
            c.V0 = 259u;
            T.WriteU16(c.V1 + 2u, (ushort)c.V0);
            // Calls through a function pointer read from memory with A0 = 4 and A1 = 1. The shift
            // pair sign-extends its 16-bit result, which is either an index or −1.
            c.V0 = 2147745792u;
            c.V0 = T.ReadU32(c.V0 - 14408u);
            c.A0 = 4u;
            c.RA = 2149266328u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A1 << 1;
            // On −1 the entity is destroyed and nothing else in this method runs.
            if (c.A1 == uint.MaxValue) {
                c.A0 = c.S0;
                c.RA = 2149266356u;
                DestroyEntity_nz0(c, m);
                destroyed = true;
            }
            else {
                // These shifts and adds build 52 × index through the steps 2i, 3i, 12i, 13i and
                // 52i. Example: index 2 gives 104 bytes past the table base.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = T.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // Offset 100 keeps the index, and offset 124 keeps the record address that the end
                // of this method writes into each frame.
                T.WriteU32(c.S0 + 100u, c.A1);
                T.WriteU32(c.S0 + 124u, c.A0);
                // Sets bit 23 (8388608) in the flag word at offset 52 and leaves its other bits
                // unchanged.
                c.V0 = c.V0 | c.V1;
                T.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 6u;
                T.WriteU8(c.A0 + 7u, (byte)c.V0);
                c.V0 = 15u;
                T.WriteU16(c.A0 + 26u, (ushort)c.V0);
                c.V0 = 9u;
                T.WriteU16(c.A0 + 14u, (ushort)c.V0);
                c.V0 = 40u;
                T.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = 200u;
                T.WriteU8(c.A0 + 13u, (byte)c.V0);
                c.V0 = 32u;
                T.WriteU8(c.A0 + 24u, (byte)c.V0);
                T.WriteU8(c.A0 + 25u, (byte)c.V0);
                c.V0 = 95u;
                T.WriteU16(c.A0 + 38u, (ushort)c.V0);
                c.V0 = 2u;
                T.WriteU16(c.A0 + 50u, (ushort)c.V0);
                // Lowering offset 6 by 28 after the grid write puts the entity at the lower end of
                // the range the movement code allows.
                c.V0 = T.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - 28u;
                T.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
        }
        if (!destroyed) {
            if (moving) {
                // Offset 132 picks the direction. A nonzero value adds 65536 to the word at offset
                // 4, which is one unit in its upper 16 bits; zero adds 0xFFFF0000, which subtracts
                // one unit. Offset 60 is reset to 1 every frame first.
                c.V1 = T.ReadU32(c.S0 + 132u);
                c.V0 = 1u;
                T.WriteU16(c.S0 + 60u, (ushort)c.V0);
                if (c.V1 != 0u) {
                    c.V0 = T.ReadU32(c.S0 + 4u);
                    c.V1 = 65536u;
                    c.V0 = c.V0 + c.V1;
                    T.WriteU32(c.S0 + 4u, c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)T.ReadU16(c.V1 + 12434u);
                    c.V0 = (uint)(short)T.ReadU16(c.S0 + 6u);
                    // A position past the stored limit is clamped back to stored − global, and
                    // offset 60 is cleared. Signed compares keep negative values ordered. Example:
                    // stored 120, global 20 and position 101 give 121 > 120, so the position
                    // becomes 100.
                    c.A0 = c.V1 + c.V0;
                    c.V0 = T.ReadU32(c.S0 + 128u);
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = T.ReadU16(c.S0 + 128u);
                        T.WriteU16(c.S0 + 60u, (ushort)0);
                        c.V0 = c.V0 - c.V1;
                        T.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                }
                else {
                    c.V0 = T.ReadU32(c.S0 + 4u);
                    c.V1 = 4294901760u;
                    c.V0 = c.V0 + c.V1;
                    T.WriteU32(c.S0 + 4u, c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)T.ReadU16(c.V1 + 12434u);
                    c.V0 = (uint)(short)T.ReadU16(c.S0 + 6u);
                    // The other end is stored − 28, and a position below it is set to stored −
                    // (global + 28); offset 60 stays 1 on this side. Example: stored 120, global
                    // 20 and position 71 give 91 < 92, so the position becomes 72.
                    c.A0 = c.V1 + c.V0;
                    c.V0 = T.ReadU32(c.S0 + 128u);
                    c.V0 = c.V0 - 28u;
                    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                    c.V1 = c.V1 + 28u;
                    if (c.V0 != 0u) {
                        c.V0 = T.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 - c.V1;
                        T.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                }
            }
            // A nonzero byte at offset 136 plays positional sound 1693 and is then cleared, so
            // each setting sounds once.
            c.V0 = T.ReadU8(c.S0 + 136u);
            if (c.V0 != 0u) {
                c.A0 = 1693u;
                c.RA = 2149266684u;
                PlaySfxPositional_nz0(c, m);
                T.WriteU8(c.S0 + 136u, (byte)0);
            }
            // Copies the halfwords at 2 and 6, each minus 16, into offsets 8 and 10 of the record
            // at 124. This runs for every step that was not destroyed, so step 0 must have set the
            // record pointer.
            c.V0 = T.ReadU16(c.S0 + 2u);
            c.A0 = T.ReadU32(c.S0 + 124u);
            c.V0 = c.V0 - 16u;
            T.WriteU16(c.A0 + 8u, (ushort)c.V0);
            c.V0 = T.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 16u;
            T.WriteU16(c.A0 + 10u, (ushort)c.V0);
        }
        c.RA = T.ReadU32(c.SP + 36u);
        c.S0 = T.ReadU32(c.SP + 32u);
        c.SP = c.SP + 40u;
    }
    /// <summary>
    /// Step 0 initialises and sets fixed fields. Steps 0 and 1 animate one sequence until the byte
    /// at 72 turns nonzero, then play sound 1565, call the fixed routine, look up offset 236 and
    /// move to step 2. Step 2 animates another sequence, and other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityTableWithGlobe_nz0(CpuContext c, IMemory m) {var T=(PSMemory)m;
        c.SP = c.SP - 24u;
        T.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        T.WriteU32(c.SP + 20u, c.RA);
        c.V1 = T.ReadU16(c.S0 + 44u);
        // The step is read unsigned from 16 bits, so the signed test below 2 admits only 0 and 1.
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3268u;
                c.RA = 2149266832u;
                InitializeEntity_nz0(c, m);
                c.V0 = 106u;
                T.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                T.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 12u;
                T.WriteU8(c.S0 + 71u, (byte)c.V0);
                // 4294967286 stored as a halfword is 0xFFF6, which is −10 as a signed 16-bit
                // value.
                c.V0 = 4294967286u;
                T.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = 2u;
                T.WriteU16(c.S0 + 16u, (ushort)0);
                T.WriteU16(c.S0 + 60u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3824u;
            c.A1 = c.S0;
            c.RA = 2149266892u;
            AnimateEntity_nz0(c, m);
            c.V0 = T.ReadU8(c.S0 + 72u);
            if (c.V0 != 0u) {
                c.A0 = 1565u;
                c.RA = 2149266916u;
                PlaySfxPositional_nz0(c, m);
                // The fixed-address routine receives A0 = 12, A1 = this entity and A2 = this
                // entity + 188.
                c.A0 = 12u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                T.WriteU16(c.S0 + 60u, (ushort)0);
                c.RA = 2149266936u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                // Offset 48 indexes a halfword table at base + 3856. Example: a value of 3 reads
                // the entry 6 bytes in and stores it at offset 236.
                c.V0 = T.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = T.ReadU16(c.At + 3856u);
                c.A0 = 2u;
                T.WriteU16(c.S0 + 236u, (ushort)c.V0);
                c.RA = 2149266972u;
                SetStep_nz0(c, m);
            }
        }
        else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3832u;
                c.A1 = c.S0;
                c.RA = 2149266996u;
                AnimateEntity_nz0(c, m);
            }
        }
        c.RA = T.ReadU32(c.SP + 20u);
        c.S0 = T.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Steps 0 and 1 follow the same pattern with their own sequence and sound 1561. Step 2
    /// animates, then calls the routine, reads offset 236 from a table at 3916, spawns a child and
    /// advances to step 3. Step 3 writes 20 to offset 86 every frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLifeMaxTank_nz0(CpuContext c, IMemory m) {var T=(PSMemory)m;
        c.SP = c.SP - 32u;
        // S1 holds this entity and S0 the spawned child, so both are saved along with RA.
        T.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        T.WriteU32(c.SP + 24u, c.RA);
        T.WriteU32(c.SP + 16u, c.S0);
        c.V1 = T.ReadU16(c.S1 + 44u);
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3280u;
                c.RA = 2149267120u;
                InitializeEntity_nz0(c, m);
                c.V0 = 106u;
                T.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                T.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 12u;
                T.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 4294967286u;
                T.WriteU16(c.S1 + 18u, (ushort)c.V0);
                c.V0 = 2u;
                T.WriteU16(c.S1 + 16u, (ushort)0);
                T.WriteU16(c.S1 + 60u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3868u;
            c.A1 = c.S1;
            c.RA = 2149267180u;
            AnimateEntity_nz0(c, m);
            c.V0 = T.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u) {
                c.A0 = 1561u;
                c.RA = 2149267204u;
                PlaySfxPositional_nz0(c, m);
                T.WriteU16(c.S1 + 60u, (ushort)0);
                c.A0 = 2u;
                c.RA = 2149267216u;
                SetStep_nz0(c, m);
            }
        }
        else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                // The spawn runs only when V0 is zero after AnimateEntity_nz0 returns; V0 holds 3
                // going into that call.
                c.V0 = 3u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3888u;
                c.A1 = c.S1;
                c.RA = 2149267240u;
                AnimateEntity_nz0(c, m);
                // A0 is set after the animation call so the routine gets 12; the A0 = 2 loaded
                // before the null test is for the second routine call.
                c.A0 = 12u;
                if (c.V0 == 0u) {
                    c.A1 = c.S1;
                    c.A2 = c.S1 + 188u;
                    c.RA = 2149267260u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                    c.V0 = T.ReadU16(c.S1 + 48u);
                    // AllocEntity_nz0 gets a base address in A0 and that base + 6016 in A1, and a
                    // zero result skips the child setup.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = T.ReadU16(c.At + 3916u);
                    c.A1 = c.A0 + 6016u;
                    T.WriteU16(c.S1 + 236u, (ushort)c.V0);
                    c.RA = 2149267300u;
                    AllocEntity_nz0(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2u;
                    // On success the routine is called with A0 = 2, the parent in A1 and the child
                    // in A2. The child's offset 48 is set to 2 and its offset 6 is lowered by 8.
                    // The step still advances when allocation fails, so the spawn is tried only
                    // once.
                    if (c.S0 != 0u) {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149267324u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                        c.V0 = T.ReadU16(c.S0 + 6u);
                        c.V1 = 2u;
                        T.WriteU16(c.S0 + 48u, (ushort)c.V1);
                        c.V0 = c.V0 - 8u;
                        T.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    // Incrementing offset 44 directly moves step 2 to 3 without SetStep_nz0.
                    c.V0 = T.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    T.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            }
            else {
                c.V0 = 20u;
                if (c.V1 == 3u) {
                    T.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
            }
        }
        c.RA = T.ReadU32(c.SP + 24u);
        c.S1 = T.ReadU32(c.SP + 20u);
        c.S0 = T.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Steps 0 and 1 animate one of two sequences, chosen by bit 256 of offset 48. Step 2 calls the
    /// routine, spawns a child, plays sound 1565 and moves to step 3, and step 3 writes 4 to offset
    /// 86. Step 255 prints offset 86 and adjusts it from two bits of a global halfword, and other
    /// steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicContainer_nz0(CpuContext c, IMemory m) {var T=(PSMemory)m;
        c.SP = c.SP - 32u;
        T.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        T.WriteU32(c.SP + 24u, c.RA);
        T.WriteU32(c.SP + 16u, c.S0);
        c.V1 = T.ReadU16(c.S1 + 44u);
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            c.V0 = T.ReadU16(c.S1 + 48u);
            // Unsigned compare: a parameter of 0 or 1 passes 12 to the routine, and 2 or more
            // passes 11.
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            c.A0 = 12u;
            if (c.V0 == 0u) {
                c.A0 = 11u;
            }
            c.A1 = c.S1;
            c.A2 = c.S1 + 188u;
            c.RA = 2149267732u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
            c.V0 = T.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Reads offset 236 from the halfword table at 3996 + 2 × parameter, the same table
            // EntityBlueFlameTable_nz0 uses.
            c.V0 = T.ReadU16(c.At + 3996u);
            T.WriteU16(c.S1 + 236u, (ushort)c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149267780u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            c.A0 = 2u;
            if (c.S0 != 0u) {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149267804u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                c.V0 = T.ReadU16(c.S0 + 6u);
                c.V1 = 2u;
                T.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = c.V0 - 8u;
                T.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
            c.A0 = 1565u;
            c.RA = 2149267832u;
            PlaySfxPositional_nz0(c, m);
            c.V0 = T.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            T.WriteU16(c.S1 + 44u, (ushort)c.V0);
            c.V0 = 4u;
            T.WriteU16(c.S1 + 86u, (ushort)c.V0);
        }
        else {
            // Step 2 is handled above, so this signed test admits only 0 and 1.
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                if (c.V1 == 0u || c.V1 == c.V0) {
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3292u;
                        c.RA = 2149267504u;
                        InitializeEntity_nz0(c, m);
                        c.V0 = T.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // With bit 256 set, only byte 24 becomes 48. Without it, the fields are
                        // set, the routine is called with A0 = 55, and offset 236 gets 256.
                        bool opened = c.V0 != 0u;
                        c.V0 = 48u;
                        if (opened) {
                            T.WriteU8(c.S1 + 24u, (byte)c.V0);
                        }
                        else {
                            c.A0 = 55u;
                            c.A1 = c.S1;
                            c.A2 = c.S1 + 188u;
                            c.V0 = 106u;
                            T.WriteU16(c.S1 + 36u, (ushort)c.V0);
                            c.V0 = 8u;
                            T.WriteU8(c.S1 + 70u, (byte)c.V0);
                            c.V0 = 12u;
                            T.WriteU8(c.S1 + 71u, (byte)c.V0);
                            c.V0 = 4294967286u;
                            T.WriteU16(c.S1 + 18u, (ushort)c.V0);
                            c.V0 = 2u;
                            T.WriteU16(c.S1 + 16u, (ushort)0);
                            T.WriteU16(c.S1 + 60u, (ushort)c.V0);
                            c.RA = 2149267592u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                            c.V0 = 256u;
                            T.WriteU16(c.S1 + 236u, (ushort)c.V0);
                        }
                    }
                    // The bit is tested again every frame, so the sequence follows the parameter.
                    // Only the branch without the bit watches offset 72 and moves to step 2.
                    c.V0 = T.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3956u;
                        c.A1 = c.S1;
                        c.RA = 2149267636u;
                        AnimateEntity_nz0(c, m);
                    }
                    else {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3920u;
                        c.A1 = c.S1;
                        c.RA = 2149267660u;
                        AnimateEntity_nz0(c, m);
                        c.V0 = T.ReadU8(c.S1 + 72u);
                        if (c.V0 != 0u) {
                            T.WriteU16(c.S1 + 60u, (ushort)0);
                            c.A0 = 2u;
                            c.RA = 2149267688u;
                            SetStep_nz0(c, m);
                        }
                    }
                }
            }
            else {
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 4u;
                    T.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
                else {
                    c.V0 = 255u;
                    if (c.V1 == c.V0) {
                        // Prints offset 86 as a signed value using the format at the address in
                        // A0.
                        c.A1 = (uint)(short)T.ReadU16(c.S1 + 86u);
                        c.A0 = 2149253120u;
                        c.A0 = c.A0 + 1432u;
                        c.RA = 2149267880u;
                        SoTN_main.FntPrint(c, m);
                        // checkDown gates the bit-32 test; it is cleared only while bit 128 is set
                        // and the latch at offset 48 is already on.
                        bool checkDown = true;
                        c.V0 = 2148073472u;
                        // Bit 128 of the global halfword raises offset 86 once per setting. The
                        // first frame with the bit sets bit 0 of offset 48 as a latch, and a frame
                        // with the bit clear resets 48 to 0. Example: holding the bit for three
                        // frames raises 86 by one.
                        c.V0 = T.ReadU16(c.V0 + 29848u);
                        c.V0 = c.V0 & 128u;
                        if (c.V0 != 0u) {
                            c.V0 = T.ReadU16(c.S1 + 48u);
                            if (c.V0 != 0u) {
                                checkDown = false;
                            }
                            else {
                                c.V0 = T.ReadU16(c.S1 + 86u);
                                c.V1 = T.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 | 1u;
                                T.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                T.WriteU16(c.S1 + 48u, (ushort)c.V1);
                            }
                        }
                        else {
                            T.WriteU16(c.S1 + 48u, (ushort)0);
                        }
                        if (checkDown) {
                            // Bit 32 lowers offset 86 once per setting in the same way, latching
                            // through offset 46.
                            c.V0 = 2148073472u;
                            c.V0 = T.ReadU16(c.V0 + 29848u);
                            c.V0 = c.V0 & 32u;
                            if (c.V0 != 0u) {
                                c.V0 = T.ReadU16(c.S1 + 46u);
                                if (c.V0 == 0u) {
                                    c.V0 = T.ReadU16(c.S1 + 86u);
                                    c.V1 = T.ReadU16(c.S1 + 46u);
                                    c.V0 = c.V0 - 1u;
                                    c.V1 = c.V1 | 1u;
                                    T.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                    T.WriteU16(c.S1 + 46u, (ushort)c.V1);
                                }
                            }
                            else {
                                T.WriteU16(c.S1 + 46u, (ushort)0);
                            }
                        }
                    }
                }
            }
        }
        c.RA = T.ReadU32(c.SP + 24u);
        c.S1 = T.ReadU32(c.SP + 20u);
        c.S0 = T.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Works like EntityTableWithGlobe_nz0, except byte 71 is 16 and the animation trigger calls a
    /// function pointer read from memory with A0 = 1588 before moving to step 2. Step 2 calls the
    /// routine with A0 = 12, reads offset 236 from the table at 3996, writes 18 to offset 86 and
    /// increments to step 3, which keeps writing 18.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBlueFlameTable_nz0(CpuContext c, IMemory m) {var T=(PSMemory)m;
        c.SP = c.SP - 24u;
        T.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        T.WriteU32(c.SP + 20u, c.RA);
        c.V1 = T.ReadU16(c.S0 + 44u);
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3292u;
                c.RA = 2149268148u;
                InitializeEntity_nz0(c, m);
                c.V0 = 106u;
                T.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                T.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 16u;
                T.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = 4294967286u;
                T.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = 2u;
                T.WriteU16(c.S0 + 16u, (ushort)0);
                T.WriteU16(c.S0 + 60u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3976u;
            c.A1 = c.S0;
            c.RA = 2149268208u;
            AnimateEntity_nz0(c, m);
            c.V0 = T.ReadU8(c.S0 + 72u);
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = T.ReadU32(c.V0 - 14372u);
                c.A0 = 1588u;
                c.RA = 2149268244u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 2u;
                T.WriteU16(c.S0 + 60u, (ushort)0);
                c.RA = 2149268256u;
                SetStep_nz0(c, m);
            }
        }
        else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                c.A0 = 12u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                c.RA = 2149268280u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                c.V0 = T.ReadU16(c.S0 + 48u);
                // The step is read here, and the incremented copy written below moves 2 to 3.
                c.V1 = T.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = T.ReadU16(c.At + 3996u);
                c.V1 = c.V1 + 1u;
                T.WriteU16(c.S0 + 44u, (ushort)c.V1);
                T.WriteU16(c.S0 + 236u, (ushort)c.V0);
                c.V0 = 18u;
                T.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }
            else {
                c.V0 = 18u;
                if (c.V1 == 3u) {
                    T.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
            }
        }
        c.RA = T.ReadU32(c.SP + 20u);
        c.S0 = T.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Spawns up to six entities from the same allocation range. Each gets parameter 2 at offset
    /// 48, the same random value 0 to 3 at offset 136, the same random value at offset 132, and a
    /// countdown from 6 to 1 at offset 137.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateExplosionPuff_nz0(CpuContext c, IMemory m) {var T=(PSMemory)m;
        // The 48-byte frame saves RA and S0 through S5, all of which carry values across the calls
        // in the loop.
        c.SP = c.SP - 48u;
        T.WriteU32(c.SP + 40u, c.RA);
        T.WriteU32(c.SP + 36u, c.S5);
        T.WriteU32(c.SP + 32u, c.S4);
        T.WriteU32(c.SP + 28u, c.S3);
        T.WriteU32(c.SP + 24u, c.S2);
        T.WriteU32(c.SP + 20u, c.S1);
        T.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149268380u;
        Random_nz0(c, m);
        c.V0 = c.V0 & 3u;
        c.S4 = c.V0;
        c.RA = 2149268388u;
        Random_nz0(c, m);
        // S3 is (random & 15) × 256 − 2048, which ranges from −2048 to 1792 in steps of 256; 15
        // gives 1792 and 0 gives −2048. Only its low 16 bits are stored.
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 8;
        c.V0 = c.V0 - 2048u;
        c.S3 = c.V0;
        c.S1 = 0u;
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 10152u;
        c.S5 = 2u;
        c.A0 = c.S2;
        while (true) {
            // Interrupts are polled once per iteration.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016u;
            c.RA = 2149268428u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            c.A0 = 56u;
            // A failed allocation skips the setup but still counts toward the six, so fewer
            // entities may appear.
            if (c.S0 != 0u) {
                c.A1 = 2147942400u;
                c.A1 = T.ReadU32(c.A1 - 15432u);
                c.A2 = c.S0;
                c.RA = 2149268456u;
                // The routine gets A0 = 56, A1 = a word read from global memory, and A2 = the new
                // entity.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301184u);
                c.V0 = 6u;
                // Offset 137 gets 6 − i, so the first entity gets 6 and the last gets 1.
                c.V0 = c.V0 - c.S1;
                T.WriteU16(c.S0 + 48u, (ushort)c.S5);
                T.WriteU8(c.S0 + 137u, (byte)c.V0);
                T.WriteU16(c.S0 + 132u, (ushort)c.S3);
                T.WriteU8(c.S0 + 136u, (byte)c.S4);
            }
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // A0 is reloaded every iteration because the calls above change it.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = T.ReadU32(c.SP + 40u);
        c.S5 = T.ReadU32(c.SP + 36u);
        c.S4 = T.ReadU32(c.SP + 32u);
        c.S3 = T.ReadU32(c.SP + 28u);
        c.S2 = T.ReadU32(c.SP + 24u);
        c.S1 = T.ReadU32(c.SP + 20u);
        c.S0 = T.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
