/*
 * Runs two per-frame entity update routines over an emulated MIPS register file and memory. In
 * both, register 4 carries the entity pointer, a stack frame below register 29 holds the saved
 * registers and return address, and the halfword at offset 44 picks which block runs. Helpers such
 * as AnimateEntity_cat, SetStep_cat and DestroyEntity_cat are called directly and return their
 * results in register 2. Other targets go through Dispatcher.Call with an address. Register 31 is
 * loaded with a return address before each call, and the shared epilogue restores the saved
 * registers and pops the frame that was pushed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{

#region Functions

#nullable enable

    /// <summary>
    /// Updates one projectile entity per call. The entity address arrives in register 4 and stays
    /// in register 17 for the whole routine. Step 0 sets it up. Step 1 moves it until bit 0 of a
    /// word returned through a stack buffer is set. Step 2 animates a primitive record until
    /// AnimateEntity_cat returns zero, and then the entity is destroyed. Flag bit 256 at offset 52
    /// cuts all of this short: the routine spawns another entity and destroys this one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCorpseweedProjectile_cat(CpuContext c, IMemory m)
    {
        // The cast requires the memory object passed in to be a PSMemory; every read and write
        // below goes through it.
        var mem = (PSMemory)(object)m;
        // Reserves 72 bytes of stack. Registers 16, 17, 18 and 31 are saved at offsets 56 to 68
        // and restored at L8, which also adds the same 72 back.
        c.Registers[29] -= 72;
        mem.WriteU32(c.Registers[29] + 60, c.Registers[17]);
        c.Registers[17] = c.Registers[4];
        mem.WriteU32(c.Registers[29] + 68, c.Registers[31]);
        mem.WriteU32(c.Registers[29] + 64, c.Registers[18]);
        mem.WriteU32(c.Registers[29] + 56, c.Registers[16]);
        // If the byte at offset 72 is nonzero but its bit 128 is clear, bit 256 is set in the
        // flags word at 52, and the test that follows treats it like a flag that was already set.
        c.Registers[2] = mem.ReadU8(c.Registers[17] + 72);
        if (c.Registers[2] != 0)
        {
            c.Registers[2] = mem.ReadU8(c.Registers[17] + 72);
            c.Registers[2] &= 128;
            if (c.Registers[2] == 0)
            {
                c.Registers[2] = mem.ReadU32(c.Registers[17] + 52);
                c.Registers[2] |= 256;
                mem.WriteU32(c.Registers[17] + 52, c.Registers[2]);
            }
        }
        // With bit 256 set, no step runs. AllocEntity_cat is called with the two addresses in
        // registers 4 and 5, and this entity is destroyed at L2 whatever the result.
        c.Registers[2] = mem.ReadU32(c.Registers[17] + 52);
        c.Registers[2] &= 256;
        if (c.Registers[2] == 0)
        {
            c.Registers[18] = 1;
        }
        else
        {
            c.Registers[18] = 1;
            c.Registers[4] = 2148007936;
            c.Registers[4] -= 10152;
            c.Registers[5] = c.Registers[4] + 6016;
            c.Registers[31] = 2149410904;
            AllocEntity_cat(c, m);
            // A zero result skips the setup call, but control still reaches L2 and the entity is
            // destroyed.
            c.Registers[16] = (uint)(int)c.Registers[2];
            if (c.Registers[16] == 0)
            {
                c.Registers[4] = 2;
                goto L2;
            }
            // The new entity goes in register 6, this entity in register 5 and 2 in register 4 for
            // the call to the fixed dispatch address. Afterwards the new entity's halfword at 48
            // is zeroed.
            c.Registers[4] = 2;
            c.Registers[5] = c.Registers[17];
            c.Registers[6] = c.Registers[16];
            c.Registers[31] = 2149410928;
            Dispatcher.Call(c, m, 2149309840);
            mem.WriteU16(c.Registers[16] + 48, (ushort)0);
            goto L2;
        }
        // Register 18 holds 1 on both paths, so this compare tests for step 1. The step is read
        // unsigned, so the less-than-2 test leaves only step 0 for the setup block. Step 2 goes to
        // L1, and any other step skips to L7.
        c.Registers[16] = mem.ReadU16(c.Registers[17] + 44);
        if (c.Registers[16] == c.Registers[18])
        {
            c.Registers[2] = (uint)(((int)c.Registers[16] < 2) ? 1 : 0);
        }
        else
        {
            c.Registers[2] = (uint)(((int)c.Registers[16] < 2) ? 1 : 0);
            if (c.Registers[2] != 0)
            {
                if (c.Registers[16] != 0) goto L7;
            }
            else
            {
                c.Registers[2] = 2;
                if (c.Registers[16] != c.Registers[2]) goto L7;
                goto L1;
            }
            // Step 0 setup: InitializeEntity_cat gets the table address in register 4, then the
            // horizontal distance to the player sets the word at offset 8.
            c.Registers[4] = 2149056512;
            c.Registers[4] += 4872;
            c.Registers[31] = 2149411012;
            InitializeEntity_cat(c, m);
            c.Registers[31] = 2149411020;
            GetDistanceToPlayerX_cat(c, m);
            c.Registers[3] = (uint)(int)c.Registers[2];
            // Clamps the distance to at most 96. The compare is signed, so a negative distance
            // passes through unchanged.
            c.Registers[2] = (uint)(((int)c.Registers[3] < 97) ? 1 : 0);
            if (c.Registers[2] == 0)
            {
                c.Registers[3] = 96;
            }
            // The halfword at 20 chooses the sign: zero stores distance << 11, nonzero stores the
            // negated distance << 11. A distance of 40 gives 81920, or 4294885376 (-81920) when
            // the halfword is nonzero. A distance of 150 is clamped to 96 and gives 196608.
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 20);
            if (c.Registers[2] == 0)
            {
                c.Registers[2] = 0 - c.Registers[3];
            }
            else
            {
                c.Registers[2] = 0 - c.Registers[3];
                c.Registers[2] <<= 11;
                goto L0;
            }
            c.Registers[2] = c.Registers[3] << 11;
L0:
            mem.WriteU32(c.Registers[17] + 8, c.Registers[2]);
            // Calls the function whose address is stored in memory, with 4 and 2 as arguments.
            // Only the low 16 bits of the result are kept, sign-extended, so a -1 survives the
            // truncation and can be tested.
            c.Registers[4] = 4;
            c.Registers[2] = 2147745792u;
            c.Registers[2] = mem.ReadU32(c.Registers[2] - 14408);
            c.Registers[5] = 2;
            c.Registers[31] = 2149411096;
            Dispatcher.Call(c, m, c.Registers[2]);
            c.Registers[2] = (uint)((int)c.Registers[2] << 16);
            c.Registers[4] = (uint)((int)c.Registers[2] >> 16);
            c.Registers[2] = 4294967295u;
            // A result of -1 sends the entity to L2 to be destroyed at once.
            if (c.Registers[4] == c.Registers[2])
            {
                c.Registers[2] = c.Registers[4] << 1;
                goto L2;
            }
            // The shifts and adds compute index × 52 as 2i, 3i, 12i, 13i and then 52i. Index 3
            // gives a record 156 bytes past the base address, so there is one 52-byte record per
            // index.
            c.Registers[2] = c.Registers[4] << 1;
            c.Registers[2] += c.Registers[4];
            c.Registers[2] <<= 2;
            c.Registers[2] += c.Registers[4];
            c.Registers[2] <<= 2;
            c.Registers[3] = 2148007936u;
            c.Registers[3] += 28652;
            c.Registers[7] = c.Registers[2] + c.Registers[3];
            // The index is kept at offset 100 and the record address at 124, where step 2 reads it
            // back. Flag bit 8388608 is set in the word at 52.
            c.Registers[2] = mem.ReadU32(c.Registers[17] + 52);
            c.Registers[3] = 8388608;
            mem.WriteU32(c.Registers[17] + 100, c.Registers[4]);
            mem.WriteU32(c.Registers[17] + 124, c.Registers[7]);
            c.Registers[2] |= c.Registers[3];
            mem.WriteU32(c.Registers[17] + 52, c.Registers[2]);
            // Fills the record with halfwords 20 at 26, 597 at 14 and 10 at 50, bytes of 64 at 4,
            // 5, 6, 12, 13, 25 and 36, and bytes of 128 at 24, 37, 48 and 49.
            c.Registers[2] = 20;
            mem.WriteU16(c.Registers[7] + 26, (ushort)c.Registers[2]);
            c.Registers[2] = 597;
            mem.WriteU16(c.Registers[7] + 14, (ushort)c.Registers[2]);
            c.Registers[2] = 64;
            mem.WriteU8(c.Registers[7] + 6, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 5, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 4, (byte)c.Registers[2]);
            // The word at 4 is read only after its first three bytes are written. The copies
            // stored at 16, 28 and 40 therefore carry the three 64s plus whatever byte 7 already
            // held.
            c.Registers[4] = mem.ReadU32(c.Registers[7] + 4);
            c.Registers[5] = mem.ReadU32(c.Registers[7] + 4);
            c.Registers[6] = mem.ReadU32(c.Registers[7] + 4);
            c.Registers[3] = 128;
            mem.WriteU8(c.Registers[7] + 36, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 12, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 48, (byte)c.Registers[3]);
            mem.WriteU8(c.Registers[7] + 24, (byte)c.Registers[3]);
            mem.WriteU8(c.Registers[7] + 25, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 13, (byte)c.Registers[2]);
            mem.WriteU8(c.Registers[7] + 49, (byte)c.Registers[3]);
            mem.WriteU8(c.Registers[7] + 37, (byte)c.Registers[3]);
            mem.WriteU32(c.Registers[7] + 16, c.Registers[4]);
            mem.WriteU32(c.Registers[7] + 28, c.Registers[5]);
            mem.WriteU32(c.Registers[7] + 40, c.Registers[6]);
            // Halfword 38 gets the entity's halfword at 36 minus one, truncated to 16 bits, so 0
            // becomes 65535.
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 36);
            c.Registers[3] = 10;
            mem.WriteU16(c.Registers[7] + 50, (ushort)c.Registers[3]);
            c.Registers[2]--;
            mem.WriteU16(c.Registers[7] + 38, (ushort)c.Registers[2]);
            goto L7;
        }
        // Step 1: animate with the table at the given address, call MoveEntity_cat, then add 8192
        // to the word at offset 12 every frame.
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10712;
        c.Registers[5] = c.Registers[17];
        c.Registers[31] = 2149411300;
        AnimateEntity_cat(c, m);
        c.Registers[31] = 2149411308;
        MoveEntity_cat(c, m);
        // Register 6 points at a buffer at stack offset 16 that the called function fills. Its
        // first word and the halfword 24 bytes in (stack offset 40) are read afterwards. The
        // halfwords at 2 and 6 are passed sign-extended, with 1 added to the one at 6.
        c.Registers[6] = c.Registers[29] + 16;
        c.Registers[7] = 0;
        c.Registers[4] = (uint)(short)mem.ReadU16(c.Registers[17] + 2);
        c.Registers[2] = mem.ReadU32(c.Registers[17] + 12);
        c.Registers[5] = (uint)(short)mem.ReadU16(c.Registers[17] + 6);
        c.Registers[2] += 8192;
        mem.WriteU32(c.Registers[17] + 12, c.Registers[2]);
        c.Registers[2] = 2147745792u;
        c.Registers[2] = mem.ReadU32(c.Registers[2] - 14404);
        c.Registers[5]++;
        c.Registers[31] = 2149411356;
        Dispatcher.Call(c, m, c.Registers[2]);
        c.Registers[2] = mem.ReadU32(c.Registers[29] + 16);
        c.Registers[2] &= 1;
        // While bit 0 of the returned word is clear, the entity stays in step 1. Once it is set,
        // another stored function is called with 1650, the buffer halfword is added to offset 6,
        // and SetStep_cat moves the entity to step 2.
        if (c.Registers[2] == 0)
        {
            goto L7;
        }
        c.Registers[2] = 2147745792u;
        c.Registers[2] = mem.ReadU32(c.Registers[2] - 14372);
        c.Registers[4] = 1650;
        c.Registers[31] = 2149411396;
        Dispatcher.Call(c, m, c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[17] + 6);
        c.Registers[3] = mem.ReadU16(c.Registers[29] + 40);
        c.Registers[4] = 2;
        c.Registers[2] += c.Registers[3];
        mem.WriteU16(c.Registers[17] + 6, (ushort)c.Registers[2]);
        c.Registers[31] = 2149411420;
        SetStep_cat(c, m);
        goto L7;
// Step 2 animates with a second table. A zero return destroys the entity at L2; otherwise the
// primitive record stored at 124 is updated from L3.
L1:
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10720;
        c.Registers[5] = c.Registers[17];
        c.Registers[31] = 2149411444;
        AnimateEntity_cat(c, m);
        if (c.Registers[2] != 0) goto L3;
// DestroyEntity_cat takes the entity in register 4. Control then skips the frame-data copy at L7
// and goes straight to the epilogue.
L2:
        c.Registers[4] = c.Registers[17];
        c.Registers[31] = 2149411460;
        DestroyEntity_cat(c, m);
        goto L8;
// The halfword at 46 is a substep: 0 lays out the record, and 1 and 2 shift it every frame in
// opposite directions. Register 16 still holds the step value 2 here, so comparing against it
// selects substep 2. Any other value above 1 skips to L7.
L3:
        c.Registers[3] = mem.ReadU16(c.Registers[17] + 46);
        c.Registers[7] = mem.ReadU32(c.Registers[17] + 124);
        if (c.Registers[3] == c.Registers[18])
        {
            c.Registers[2] = (uint)(((int)c.Registers[3] < 2) ? 1 : 0);
        }
        else
        {
            c.Registers[2] = (uint)(((int)c.Registers[3] < 2) ? 1 : 0);
            if (c.Registers[2] != 0)
            {
                if (c.Registers[3] != 0) goto L7;
            }
            else
            {
                if (c.Registers[3] == c.Registers[16])
                {
                    c.Registers[4] = c.Registers[7];
                    goto L5;
                }
                c.Registers[4] = c.Registers[7];
                goto L7;
            }
            // Substep 0 places the record relative to the entity's halfwords at 2 (x) and 6 (y).
            // Offsets 10 and 22 get y-4 and y-32, 34 and 46 get y, 8 and 32 get x, and 50 gets 55.
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 6);
            c.Registers[2] -= 4;
            mem.WriteU16(c.Registers[7] + 10, (ushort)c.Registers[2]);
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 6);
            c.Registers[2] -= 32;
            mem.WriteU16(c.Registers[7] + 22, (ushort)c.Registers[2]);
            c.Registers[3] = mem.ReadU16(c.Registers[17] + 6);
            c.Registers[2] = 55;
            mem.WriteU16(c.Registers[7] + 50, (ushort)c.Registers[2]);
            mem.WriteU16(c.Registers[7] + 46, (ushort)c.Registers[3]);
            mem.WriteU16(c.Registers[7] + 34, (ushort)c.Registers[3]);
            // Zero at offset 20 chooses substep 1 and sets record offsets 20 and 44 to x+32.
            // Nonzero chooses substep 2 and x-32. For x = 100 that is 132 or 68.
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 20);
            if (c.Registers[2] == 0)
            {
                c.Registers[2] = 2;
            }
            else
            {
                c.Registers[2] = 2;
                c.Registers[3] = mem.ReadU16(c.Registers[17] + 2);
                mem.WriteU16(c.Registers[17] + 46, (ushort)c.Registers[2]);
                mem.WriteU16(c.Registers[7] + 32, (ushort)c.Registers[3]);
                mem.WriteU16(c.Registers[7] + 8, (ushort)c.Registers[3]);
                c.Registers[2] = mem.ReadU16(c.Registers[17] + 2);
                c.Registers[2] -= 32;
                goto L4;
            }
            c.Registers[3] = mem.ReadU16(c.Registers[17] + 2);
            c.Registers[2] = 1;
            mem.WriteU16(c.Registers[17] + 46, (ushort)c.Registers[2]);
            mem.WriteU16(c.Registers[7] + 32, (ushort)c.Registers[3]);
            mem.WriteU16(c.Registers[7] + 8, (ushort)c.Registers[3]);
            c.Registers[2] = mem.ReadU16(c.Registers[17] + 2);
            c.Registers[2] += 32;
L4:
            mem.WriteU16(c.Registers[7] + 44, (ushort)c.Registers[2]);
            mem.WriteU16(c.Registers[7] + 20, (ushort)c.Registers[2]);
            goto L7;
        }
        // Substep 1 applies, each frame, +1 at 8, +8 at 20, -1 at 32 and +6 at 44. Substep 2 at L5
        // applies the same amounts with opposite signs, and both then share L6.
        c.Registers[4] = c.Registers[7];
        c.Registers[5] = 7;
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 8);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 20);
        c.Registers[2]++;
        mem.WriteU16(c.Registers[4] + 8, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 32);
        c.Registers[3] += 8;
        mem.WriteU16(c.Registers[4] + 20, (ushort)c.Registers[3]);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 44);
        c.Registers[2]--;
        mem.WriteU16(c.Registers[4] + 32, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 10);
        c.Registers[3] += 6;
        goto L6;
L5:
        c.Registers[5] = 7;
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 8);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 20);
        c.Registers[2]--;
        mem.WriteU16(c.Registers[4] + 8, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 32);
        c.Registers[3] -= 8;
        mem.WriteU16(c.Registers[4] + 20, (ushort)c.Registers[3]);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 44);
        c.Registers[2]++;
        mem.WriteU16(c.Registers[4] + 32, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 10);
        c.Registers[3] -= 6;
// Common tail of both substeps: -3 at 10, -10 at 22, +1 at 34 and -1 at 46.
// PrimDecreaseBrightness_cat then gets the record in register 4 and 7 in register 5.
L6:
        mem.WriteU16(c.Registers[4] + 44, (ushort)c.Registers[3]);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 22);
        c.Registers[2] -= 3;
        mem.WriteU16(c.Registers[4] + 10, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU16(c.Registers[4] + 34);
        c.Registers[3] -= 10;
        mem.WriteU16(c.Registers[4] + 22, (ushort)c.Registers[3]);
        c.Registers[3] = mem.ReadU16(c.Registers[4] + 46);
        c.Registers[2]++;
        c.Registers[3]--;
        mem.WriteU16(c.Registers[4] + 34, (ushort)c.Registers[2]);
        mem.WriteU16(c.Registers[4] + 46, (ushort)c.Registers[3]);
        c.Registers[31] = 2149411828;
        PrimDecreaseBrightness_cat(c, m);
// Runs on every path except destruction. The signed halfword at 86 indexes a byte table, and that
// byte times 4 selects a 4-byte entry in a second table.
L7:
        c.Registers[2] = (uint)(short)mem.ReadU16(c.Registers[17] + 86);
        c.At = 2149056512;
        c.At += c.Registers[2];
        c.Registers[2] = mem.ReadU8(c.At + 10792);
        c.Registers[3] = 2149056512;
        c.Registers[3] += 10748;
        c.Registers[2] <<= 2;
        c.Registers[3] = c.Registers[2] + c.Registers[3];
        c.Registers[2] = mem.ReadU8(c.Registers[3]);
        c.Registers[3] += 1;
        // Shifting left and then arithmetic right by 24 sign-extends the byte, so 252 is stored at
        // offset 16 as 65532 (-4). The third and fourth bytes are copied to offsets 70 and 71
        // unchanged.
        c.Registers[2] <<= 24;
        c.Registers[2] = (uint)((int)c.Registers[2] >> 24);
        mem.WriteU16(c.Registers[17] + 16, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU8(c.Registers[3]);
        c.Registers[3] += 1;
        c.Registers[2] <<= 24;
        c.Registers[2] = (uint)((int)c.Registers[2] >> 24);
        mem.WriteU16(c.Registers[17] + 18, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU8(c.Registers[3]);
        mem.WriteU8(c.Registers[17] + 70, (byte)c.Registers[2]);
        c.Registers[2] = mem.ReadU8(c.Registers[3] + 1);
        mem.WriteU8(c.Registers[17] + 71, (byte)c.Registers[2]);
// Restores the four saved registers from the frame and releases the 72 bytes.
L8:
        c.Registers[31] = mem.ReadU32(c.Registers[29] + 68);
        c.Registers[18] = mem.ReadU32(c.Registers[29] + 64);
        c.Registers[17] = mem.ReadU32(c.Registers[29] + 60);
        c.Registers[16] = mem.ReadU32(c.Registers[29] + 56);
        c.Registers[29] += 72;
    }

#nullable disable


#nullable enable

    /// <summary>
    /// Updates one enemy entity per call. The entity is kept in register 16 after a 24-byte frame
    /// saves registers 16 and 31. The step halfword at 44 indexes a table of block addresses, and
    /// every block ends at the shared epilogue. Blocks that change step first pass through L7 with
    /// the new step in register 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBloodSkeleton_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)(object)m;
        c.Registers[29] -= 24;
        mem.WriteU32(c.Registers[29] + 16, c.Registers[16]);
        c.Registers[16] = c.Registers[4];
        mem.WriteU32(c.Registers[29] + 20, c.Registers[31]);
        // When flag bit 256 at 52 is set and the step is below 3, PlaySfxPositional_cat is called
        // with 1739, halfword 60 is cleared and the step becomes 3. The step is reread afterwards,
        // so the table jump sees the new value.
        c.Registers[2] = mem.ReadU32(c.Registers[16] + 52);
        c.Registers[2] &= 256;
        if (c.Registers[2] != 0)
        {
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 44);
            c.Registers[2] = (uint)(c.Registers[2] < 3 ? 1 : 0);
            if (c.Registers[2] != 0)
            {
                c.Registers[4] = 1739;
                c.Registers[31] = 2149412016;
                PlaySfxPositional_cat(c, m);
                mem.WriteU16(c.Registers[16] + 60, (ushort)0);
                c.Registers[4] = 3;
                c.Registers[31] = 2149412028;
                SetStep_cat(c, m);
            }
        }
        // Steps of 5 and above run no block. Smaller steps index a table of 4-byte addresses at
        // step × 4, and the address read is matched against the five block labels below.
        c.Registers[3] = mem.ReadU16(c.Registers[16] + 44);
        c.Registers[2] = (uint)(c.Registers[3] < 5 ? 1 : 0);
        if (c.Registers[2] == 0)
        {
            c.Registers[2] = c.Registers[3] << 2;
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = c.Registers[3] << 2;
        c.At = 2149253120;
        c.At += c.Registers[2];
        c.Registers[2] = mem.ReadU32(c.At + 28128);
        switch (c.Registers[2])
        {
            case 2149412072: goto L0;
            case 2149412132: goto L1;
            case 2149412180: goto L2;
            case 2149412524: goto L3;
            case 2149412592: goto L4;
            default:
                Dispatcher.Call(c, m, c.Registers[2]);
                return;
        }
// Setup block: bit 0 of a random value goes to 20, halfword 86 is set to 1, and the halfword at 48
// is added to the one at 22.
L0:
        c.Registers[4] = 2149056512;
        c.Registers[4] += 4884;
        c.Registers[31] = 2149412088;
        InitializeEntity_cat(c, m);
        c.Registers[31] = 2149412096;
        Random_cat(c, m);
        c.Registers[3] = mem.ReadU16(c.Registers[16] + 22);
        c.Registers[4] = mem.ReadU16(c.Registers[16] + 48);
        c.Registers[2] &= 1;
        mem.WriteU16(c.Registers[16] + 20, (ushort)c.Registers[2]);
        c.Registers[2] = 1;
        mem.WriteU16(c.Registers[16] + 86, (ushort)c.Registers[2]);
        c.Registers[3] += c.Registers[4];
        mem.WriteU16(c.Registers[16] + 22, (ushort)c.Registers[3]);
        goto EntityBloodSkeleton_cat_end;
// Advances the step by one and clears substep 46 only when bit 0 of the UnkCollisionFunc3_cat
// result is set; otherwise the block repeats next frame.
L1:
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10956;
        c.Registers[31] = 2149412148;
        UnkCollisionFunc3_cat(c, m);
        c.Registers[2] &= 1;
        if (c.Registers[2] == 0)
        {
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 44);
        mem.WriteU16(c.Registers[16] + 46, (ushort)0);
        c.Registers[2]++;
        mem.WriteU16(c.Registers[16] + 44, (ushort)c.Registers[2]);
        goto EntityBloodSkeleton_cat_end;
// A zero substep at 46 loads a countdown into 128 from a 4-entry halfword table, using a random 0
// to 3 times 2 as the byte offset, and sets the substep to 1.
L2:
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 46);
        if (c.Registers[2] == 0)
        {
            c.Registers[31] = 2149412204;
            Random_cat(c, m);
            c.Registers[2] &= 3;
            c.Registers[2] <<= 1;
            c.Registers[3] = mem.ReadU16(c.Registers[16] + 46);
            c.At = 2149056512;
            c.At += c.Registers[2];
            c.Registers[2] = mem.ReadU16(c.At + 10948);
            c.Registers[3]++;
            mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
            mem.WriteU16(c.Registers[16] + 46, (ushort)c.Registers[3]);
        }
        // The countdown drops by one each frame, and only its low 16 bits are tested. A value of 1
        // reaches 0 here, clears the substep and draws a new random value at 20, so the next frame
        // reloads the countdown. A stored 0 wraps to 65535 instead.
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 128);
        c.Registers[2]--;
        mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
        c.Registers[2] = (uint)((int)c.Registers[2] << 16);
        if (c.Registers[2] == 0)
        {
            mem.WriteU16(c.Registers[16] + 46, (ushort)0);
            c.Registers[31] = 2149412276;
            Random_cat(c, m);
            c.Registers[2] &= 1;
            mem.WriteU16(c.Registers[16] + 20, (ushort)c.Registers[2]);
        }
        // When the signed halfword at 82 is zero, a halfword from a table indexed by the halfword
        // at 80 is added to x at 2 when 20 is nonzero, and subtracted when it is zero.
        c.Registers[2] = (uint)(short)mem.ReadU16(c.Registers[16] + 82);
        if (c.Registers[2] == 0)
        {
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 20);
            if (c.Registers[2] != 0)
            {
                c.Registers[2] = mem.ReadU16(c.Registers[16] + 80);
                c.Registers[3] = mem.ReadU16(c.Registers[16] + 2);
                c.Registers[2] <<= 1;
                c.At = 2149056512;
                c.At += c.Registers[2];
                c.Registers[2] = mem.ReadU16(c.At + 10844);
                c.Registers[3] += c.Registers[2];
            }
            else
            {
                c.Registers[2] = mem.ReadU16(c.Registers[16] + 80);
                c.Registers[3] = mem.ReadU16(c.Registers[16] + 2);
                c.Registers[2] <<= 1;
                c.At = 2149056512;
                c.At += c.Registers[2];
                c.Registers[2] = mem.ReadU16(c.At + 10844);
                c.Registers[3] -= c.Registers[2];
            }
            mem.WriteU16(c.Registers[16] + 2, (ushort)c.Registers[3]);
        }
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10824;
        c.Registers[5] = c.Registers[16];
        c.Registers[31] = 2149412400;
        AnimateEntity_cat(c, m);
        if (c.Registers[2] == 0)
        {
            // Runs only after AnimateEntity_cat returns zero. The distance test is signed, so
            // negative distances also pass. When the random value's low two bits are both zero, 20
            // is set from GetSideToPlayer_cat with bit 0 inverted.
            c.Registers[31] = 2149412416;
            GetDistanceToPlayerY_cat(c, m);
            c.Registers[2] = (uint)((int)c.Registers[2] < 48 ? 1 : 0);
            if (c.Registers[2] != 0)
            {
                c.Registers[31] = 2149412436;
                Random_cat(c, m);
                c.Registers[2] &= 3;
                if (c.Registers[2] == 0)
                {
                    c.Registers[31] = 2149412456;
                    GetSideToPlayer_cat(c, m);
                    c.Registers[2] &= 1;
                    c.Registers[2] = c.Registers[2] ^ 1;
                    mem.WriteU16(c.Registers[16] + 20, (ushort)c.Registers[2]);
                }
            }
        }
        c.Registers[5] = mem.ReadU16(c.Registers[16] + 20);
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10980;
        c.Registers[31] = 2149412488;
        // CheckColliderOffsets_cat gets the value at 20 in register 5. Unless the low byte of its
        // result is 2, bit 0 of the value at 20 is flipped.
        CheckColliderOffsets_cat(c, m);
        c.Registers[2] &= 255;
        c.Registers[3] = 2;
        if (c.Registers[2] == c.Registers[3])
        {
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 20);
        c.Registers[2] = c.Registers[2] ^ 1;
        mem.WriteU16(c.Registers[16] + 20, (ushort)c.Registers[2]);
        goto EntityBloodSkeleton_cat_end;
// When AnimateEntity_cat returns zero, 128 is set to 240, or to 4 if halfword 48 is nonzero. Bit
// 256 of the flags word is cleared with the mask 4294967039, and the step becomes 4.
L3:
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10864;
        c.Registers[5] = c.Registers[16];
        c.Registers[31] = 2149412540;
        AnimateEntity_cat(c, m);
        if (c.Registers[2] != 0)
        {
            c.Registers[2] = 240;
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = 240;
        c.Registers[3] = 4294967039;
        mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
        c.Registers[2] = mem.ReadU32(c.Registers[16] + 52);
        c.Registers[4] = mem.ReadU16(c.Registers[16] + 48);
        c.Registers[2] &= c.Registers[3];
        if (c.Registers[4] == 0)
        {
            mem.WriteU32(c.Registers[16] + 52, c.Registers[2]);
        }
        else
        {
            mem.WriteU32(c.Registers[16] + 52, c.Registers[2]);
            c.Registers[2] = 4;
            mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
        }
        c.Registers[4] = 4;
        goto L7;
// The substep at 46 selects the work: 0 counts 128 down, 1 runs the alternating phase, 2 goes to
// L6, and any other value does nothing.
L4:
        c.Registers[3] = mem.ReadU16(c.Registers[16] + 46);
        c.Registers[2] = 1;
        if (c.Registers[3] == c.Registers[2])
        {
            c.Registers[2] = (uint)((int)c.Registers[3] < 2 ? 1 : 0);
        }
        else
        {
            c.Registers[2] = (uint)((int)c.Registers[3] < 2 ? 1 : 0);
            if (c.Registers[2] != 0)
            {
                if (c.Registers[3] != 0) goto EntityBloodSkeleton_cat_end;
            }
            else
            {
                c.Registers[2] = 2;
                if (c.Registers[3] != c.Registers[2]) goto EntityBloodSkeleton_cat_end;
                goto L6;
            }
            // When the low 16 bits of 128 reach zero, halfword 30 is cleared, bit 4 is set in byte
            // 25, and PlaySfxPositional_cat is called with 1740, which is loaded into register 4
            // on both branches. The substep then becomes 1 through L5.
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 128);
            c.Registers[2]--;
            mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
            c.Registers[2] = (uint)((int)c.Registers[2] << 16);
            if (c.Registers[2] != 0)
            {
                c.Registers[4] = 1740;
                goto EntityBloodSkeleton_cat_end;
            }
            c.Registers[4] = 1740;
            c.Registers[2] = mem.ReadU8(c.Registers[16] + 25);
            mem.WriteU16(c.Registers[16] + 30, (ushort)0);
            c.Registers[2] |= 4;
            mem.WriteU8(c.Registers[16] + 25, (byte)c.Registers[2]);
            c.Registers[31] = 2149412700;
            PlaySfxPositional_cat(c, m);
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 46);
            c.Registers[2]++;
            goto L5;
        }
        // The word read from memory goes through a high-word multiply, a shift and a q × 3
        // compare. The branch runs only when the word equals three times the computed quotient, so
        // only multiples of three pass.
        c.Registers[2] = 2863267840;
        c.Registers[4] = 2147745792u;
        c.Registers[4] = mem.ReadU32(c.Registers[4] - 13928);
        c.Registers[2] |= 43691;
        var multRes = (ulong)c.Registers[4] * (ulong)c.Registers[2];
        c.LO = (uint)multRes;
        c.HI = (uint)(multRes >> 32);
        c.Registers[3] = c.HI;
        c.Registers[3] >>= 1;
        c.Registers[2] = c.Registers[3] << 1;
        c.Registers[2] += c.Registers[3];
        // On a passing frame 128 is incremented. Halfword 30 becomes 16 when the new count is odd
        // and 65520 (-16) when it is even, so its sign alternates.
        if (c.Registers[4] == c.Registers[2])
        {
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 128);
            c.Registers[2]++;
            mem.WriteU16(c.Registers[16] + 128, (ushort)c.Registers[2]);
            c.Registers[2] = mem.ReadU16(c.Registers[16] + 128);
            c.Registers[2] &= 1;
            if (c.Registers[2] != 0)
            {
                c.Registers[2] = 16;
            }
            else
            {
                c.Registers[2] = 16;
                c.Registers[2] = 4294967280u;
            }
            mem.WriteU16(c.Registers[16] + 30, (ushort)c.Registers[2]);
        }
        // Once the signed count at 128 reaches 9, byte 25 and halfword 30 are cleared and the
        // substep becomes 2. Counting up from the 0 left by substep 0, that takes nine passing
        // frames.
        c.Registers[2] = (uint)(short)mem.ReadU16(c.Registers[16] + 128);
        c.Registers[2] = (uint)((int)c.Registers[2] < 9 ? 1 : 0);
        if (c.Registers[2] != 0)
        {
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 46);
        mem.WriteU8(c.Registers[16] + 25, (byte)0);
        mem.WriteU16(c.Registers[16] + 30, (ushort)0);
        c.Registers[2]++;
L5:
        mem.WriteU16(c.Registers[16] + 46, (ushort)c.Registers[2]);
        goto EntityBloodSkeleton_cat_end;
// Substep 2 animates with one of two tables, chosen by whether 48 is zero. After AnimateEntity_cat
// returns zero, 62 is cleared, 60 is set to 3, the flags word at 52 is replaced by a word read
// through a pointer stored in memory, and the step is set to 2.
L6:
        c.Registers[2] = mem.ReadU16(c.Registers[16] + 48);
        c.Registers[4] = 2149056512;
        c.Registers[4] += 10920;
        if (c.Registers[2] == 0)
        {
            c.Registers[4] = 2149056512;
            c.Registers[4] += 10892;
        }
        c.Registers[5] = c.Registers[16];
        c.Registers[31] = 2149412880;
        AnimateEntity_cat(c, m);
        if (c.Registers[2] != 0)
        {
            c.Registers[2] = 3;
            goto EntityBloodSkeleton_cat_end;
        }
        c.Registers[2] = 3;
        mem.WriteU16(c.Registers[16] + 62, (ushort)0);
        mem.WriteU16(c.Registers[16] + 60, (ushort)c.Registers[2]);
        c.Registers[2] = 2147745792u;
        c.Registers[2] = mem.ReadU32(c.Registers[2] - 14328);
        c.Registers[2] = mem.ReadU32(c.Registers[2] + 2836);
        c.Registers[4] = 2;
        mem.WriteU32(c.Registers[16] + 52, c.Registers[2]);
L7:
        c.Registers[31] = 2149412928;
        SetStep_cat(c, m);
// Restores registers 31 and 16 and releases the 24-byte frame.
EntityBloodSkeleton_cat_end:
        c.Registers[31] = mem.ReadU32(c.Registers[29] + 20);
        c.Registers[16] = mem.ReadU32(c.Registers[29] + 16);
        c.Registers[29] += 24;
        return;

#nullable disable

    }

#endregion
}
