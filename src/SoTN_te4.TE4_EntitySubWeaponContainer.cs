/*
 * Per-call update routines for a block in emulated memory whose address arrives in A0, each copied
 * into a saved register because A0 is reused for arguments. Each routine reads the halfword step
 * at +0x2c and runs one branch of a state machine. Some branches initialize the block, some change
 * its fields a little on every call, and some destroy it or move it to another step. Callee-saved
 * registers and RA are stored in a stack frame in emulated memory before any call and reloaded at
 * the end, so callees may overwrite them. Indirect calls go through Dispatcher.Call, with the
 * target read from a word at a fixed address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using Recompiled;

namespace Recompiled;

public static unsafe partial class SoTN_te4
{
    /// <summary>
    /// Dispatches on the step at +0x2c. Step 0 sets fields, builds the block at +0xbc and walks a
    /// linked list reached through an indirect call. Step 1 sometimes spawns one object and moves
    /// to step 2 once the byte at +0x48 is nonzero. Step 2 spawns 9 table-placed and 96 randomly
    /// offset objects, plays a sound and sets step 3. Step 0xFF adjusts a counter from two bits of
    /// a fixed halfword. Any other value, including 3, only saves and restores registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntitySubWeaponContainer(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves a 0x90-byte frame. S0–S5 and RA are stored at 0x70–0x88 and reloaded in the
        // epilogue, because the calls below may change them.
        c.SP -= 0x90;
        mem.WriteU32(c.SP + 0x78, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x88, c.RA);
        mem.WriteU32(c.SP + 0x84, c.S5);
        mem.WriteU32(c.SP + 0x80, c.S4);
        mem.WriteU32(c.SP + 0x7c, c.S3);
        mem.WriteU32(c.SP + 0x74, c.S1);
        mem.WriteU32(c.SP + 0x70, c.S0);
        // The step is a 16-bit value, so only 0, 1, 2 and 0xFF reach a branch.
        c.V1 = mem.ReadU16(c.S2 + 0x2c);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            c.V0 = 2147745792; // 0x80040000
            // Only the low four bits of the word read here are kept, so a spawn is attempted only
            // when all four are zero: one value in every sixteen.
            c.V0 = mem.ReadU32(c.V0 - 0x37AC);
            c.V0 = c.V0 & 0xF;
            if (c.V0 == 0)
            {
                // A0 and A1 bound a range 0x1780 bytes long for TE4_AllocEntity. A zero result in
                // V0 skips all of the child setup below.
                c.A0 = 2148007936; // 0x80080000
                c.A0 = c.A0 - 0x2CF8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 2149367548;
                TE4_AllocEntity(c, m);
                c.S1 = c.V0;
                c.A0 = 0x23;
                if (c.S1 != 0)
                {
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149367572;
                    // The arguments are A0 = 0x23, A1 = this block and A2 = the new one. The
                    // fields changed after this call belong to the new block.
                    TE4_CreateEntityFromEntity(c, m);
                    c.RA = 2149367580;
                    Random_te4(c, m);
                    // Masking with 0x18 gives 0, 8, 16 or 24, so S0 is one of -12, -4, 4 or 12.
                    // For example, 24 gives 12, which is added to the child's +0x02, while its
                    // +0x06 drops by 30.
                    c.V0 = c.V0 & 0x18;
                    c.S0 = c.V0 - 12;
                    c.V0 = mem.ReadU16(c.S1 + 0x02);
                    c.V1 = mem.ReadU16(c.S1 + 0x06);
                    c.V0 = c.V0 + c.S0;
                    c.V1 = c.V1 - 30;
                    mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0x06, (ushort)c.V1);
                    c.RA = 2149367616;
                    Random_te4(c, m);
                    // The child's +0x30 gets a random value from 0 to 3. A zero is kept only when
                    // the offset was ±4. For example, S0 = -12 has magnitude 12, which is not
                    // below 9, so +0x30 is forced to 1.
                    c.V0 = c.V0 & 3;
                    mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0;
                        if ((int)c.S0 < 0)
                        {
                            c.V0 = 0 - c.V0;
                        }
                        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x1;
                            mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 0x1;
                        }
                    }
                    // The child's +0x24 is one less than this block's, wrapped to 16 bits, so 0
                    // becomes 0xFFFF.
                    c.V0 = mem.ReadU16(c.S2 + 0x24);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                }
            }
            // This check runs whether or not a spawn happened. A nonzero byte at +0x48 advances
            // the step to 2, so the burst branch runs on the next call.
            c.V0 = mem.ReadU8(c.S2 + 0x48);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2c);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0x0)
                {
                    // A0 = 0x24, A1 = this block and A2 = S2 + 0xbc are loaded before the field
                    // stores below. TE4_CreateEntityFromEntity runs only after those stores, so it
                    // sees the updated fields.
                    c.A0 = 2149056512; // 0x80180000
                    c.A0 = c.A0 + 2444;
                    c.RA = 2149367204;
                    TE4_InitializeEntity(c, m);
                    c.A0 = 0x24;
                    c.A1 = c.S2;
                    c.A2 = c.S2 + 0xbc;
                    // +0x16 and +0x30 are read before any store. At the end, +0x16 becomes their
                    // 16-bit sum.
                    c.V1 = mem.ReadU16(c.S2 + 0x16);
                    c.A3 = mem.ReadU16(c.S2 + 0x30);
                    c.V0 = 0x10;
                    mem.WriteU8(c.S2 + 0x18, (byte)c.V0);
                    c.V0 = 0x1;
                    mem.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                    c.V0 = 0x70;
                    mem.WriteU16(c.S2 + 0x24, (ushort)c.V0);
                    c.V0 = 0xE;
                    mem.WriteU8(c.S2 + 0x46, (byte)c.V0);
                    c.V0 = 0x20;
                    mem.WriteU8(c.S2 + 0x47, (byte)c.V0);
                    // Stored as a halfword this is 0xFFC8, which reads back as -56 when
                    // sign-extended.
                    c.V0 = 0xFFFFFFC8;
                    mem.WriteU16(c.S2 + 0x12, (ushort)c.V0);
                    c.V0 = 0x2;
                    mem.WriteU16(c.S2 + 0x10, (ushort)0);
                    mem.WriteU16(c.S2 + 0x3c, (ushort)c.V0);
                    c.V1 = c.V1 + c.A3;
                    mem.WriteU16(c.S2 + 0x16, (ushort)c.V1);
                    c.RA = 2149367296;
                    TE4_CreateEntityFromEntity(c, m);
                    c.A0 = 0x4;
                    // Offsets 0xc2, 0xe0 and 0xec are +0x06, +0x24 and +0x30 inside the block at
                    // +0xbc. That block's +0x06 drops by 0x48, its +0x24 becomes this block's
                    // +0x24 minus 2, and its +0x30 comes from a halfword table indexed by this
                    // block's +0x30 in 4-byte steps. For example, +0x30 = 2 reads 0x1bf0 + 8.
                    c.V0 = mem.ReadU16(c.S2 + 0xc2);
                    c.V1 = mem.ReadU16(c.S2 + 0x30);
                    c.V0 = c.V0 - 0x48;
                    c.V1 = c.V1 << 2;
                    mem.WriteU16(c.S2 + 0xc2, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 0x24);
                    c.At = 2149056512; // 0x80180000
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU16(c.At + 0x1bf0);
                    c.V0 = c.V0 - 2;
                    mem.WriteU16(c.S2 + 0xe0, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 0xec, (ushort)c.V1);
                    c.V0 = 2147745792; // 0x80040000
                    // The target is the word at a fixed address, called with A0 = 4 and A1 = 2.
                    // Only the low 16 bits of the result are used, sign-extended, so 0xFFFF counts
                    // as -1.
                    c.V0 = mem.ReadU32(c.V0 - 0x394C);
                    c.A1 = 0x2;
                    c.RA = 2149367368;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 takes the else path, which destroys this block. Any other
                    // value is kept at +0x64 and passed again in step 2.
                    if (c.A1 != c.V0)
                    {
                        // The shifts compute A1 * 52, because ((A1 * 3) << 2 + A1) << 2 = (12 * A1
                        // + A1) * 4. For example, A1 = 3 gives 156, so +0x7c holds the base
                        // address plus 156.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936; // 0x80080000
                        c.V1 = c.V1 + 0x6A9C;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S2 + 0x34);
                        c.V1 = 0x800000;
                        mem.WriteU32(c.S2 + 0x64, c.A1);
                        mem.WriteU32(c.S2 + 0x7c, c.A0);
                        // Both paths set bit 0x00800000 of the word at +0x34. Step 2 clears it
                        // again with the mask 0xFF7FFFFF.
                        c.V0 = c.V0 | c.V1;
                        if (c.A0 == 0)
                        {
                            mem.WriteU32(c.S2 + 0x34, c.V0);
                        }
                        else
                        {
                            mem.WriteU32(c.S2 + 0x34, c.V0);
                            c.A1 = 0xFFFF;
                            c.V1 = 0x8;
                            // Walks a list starting at A0. Each node gets 8 at +0x32 and, at
                            // +0x26, this block's +0x24 plus 0xFFFF, which is one less in 16 bits.
                            // The next node's address is the word at offset 0 of the current one,
                            // and a zero ends the walk. Interrupts.Poll runs once per pass.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.S2 + 0x24);
                                mem.WriteU16(c.A0 + 0x32, (ushort)c.V1);
                                c.V0 = c.V0 + c.A1;
                                mem.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                                c.A0 = mem.ReadU32(c.A0);
                            } while (c.A0 != 0);
                        }
                    }
                    else
                    {
                        c.V0 = c.A1 << 1;
                        c.A0 = c.S2;
                        c.RA = 2149367396;
                        TE4_DestroyEntity(c, m);
                    }
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFF;
                    // S3 walks an 8-byte-per-entry table, and S0 = S3 + 6 points at each entry's
                    // last halfword, so S0 - 4 and S0 - 2 reach the middle two. Both pointers
                    // advance by 8 on every pass, even when allocation fails, so entry i always
                    // belongs to pass i.
                    c.S3 = 2149056512; // 0x80180000
                    c.S3 = c.S3 + 0x1BA8;
                    c.S4 = 0;
                    c.S5 = 2148007936; // 0x80080000
                    c.S5 = c.S5 - 0x2CF8;
                    // A0 carries the value stored at +0x64 in step 0 into this indirect call.
                    c.A0 = mem.ReadU32(c.S2 + 0x64);
                    c.V0 = 2147745792; // 0x80040000
                    c.V0 = mem.ReadU32(c.V0 - 0x3950);
                    c.S0 = c.S3 + 6;
                    c.RA = 2149367756;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = 4286513152; // 0xFF7F0000
                    c.V0 = mem.ReadU32(c.S2 + 0x34);
                    c.V1 = c.V1 | 0xFFFF;
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S2 + 0x34, c.V0);
                    c.V0 = 2147745792; // 0x80040000
                    c.V0 = mem.ReadU32(c.V0 - 0x3928);
                    // A second indirect call, through another fixed word, with A0 = 0x633.
                    c.A0 = 0x633;
                    c.RA = 2149367796;
                    Dispatcher.Call(c, m, c.V0);
                    // S4 is incremented before the test against 9, so this loop runs exactly nine
                    // times.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S5;
                        c.A1 = c.S5 + 0x1780;
                        c.RA = 2149367808;
                        TE4_AllocEntity(c, m);
                        c.S1 = c.V0;
                        c.S4 = c.S4 + 1;
                        if (c.S1 != 0)
                        {
                            c.A0 = 0x21;
                            c.A1 = c.S2;
                            c.A2 = c.S1;
                            c.RA = 2149367836;
                            TE4_CreateEntityFromEntity(c, m);
                            // From each table entry, halfword 0 is added to the child's +0x02 and
                            // copied to +0x84, and halfword 2 is added to +0x06. Halfword 4 goes
                            // to +0x30 and halfword 6 to +0x14. This block's +0x30 goes to +0x86;
                            // TE4_EntitySubWpnContGlass reads +0x84 and +0x86 in its step 0.
                            c.V0 = mem.ReadU16(c.S1 + 0x02);
                            c.V1 = mem.ReadU16(c.S3);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 0x06);
                            c.V1 = mem.ReadU16(c.S0 - 4);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S3);
                            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 - 2);
                            mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0);
                            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 0x30);
                            mem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                        }
                        c.S0 = c.S0 + 8;
                        c.V0 = ((int)c.S4 < 9) ? 1u : 0u;
                        c.S3 = c.S3 + 8;
                    } while (c.V0 != 0);
                    c.S3 = c.S3 + 8;
                    c.S4 = 0;
                    // A second loop of exactly 96 passes. It uses a different range for
                    // TE4_AllocEntity and 0x22 as the first argument.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = 2147942400; // 0x80070000
                        c.A0 = c.A0 + 0x6A04;
                        c.A1 = 2148007936; // 0x80080000
                        c.A1 = c.A1 - 0x1578;
                        c.RA = 2149367968;
                        TE4_AllocEntity(c, m);
                        c.S1 = c.V0;
                        c.S4 = c.S4 + 1;
                        if (c.S1 != 0)
                        {
                            c.A0 = 0x22;
                            c.A1 = c.S2;
                            c.A2 = c.S1;
                            c.RA = 2149367996;
                            TE4_CreateEntityFromEntity(c, m);
                            c.RA = 2149368004;
                            Random_te4(c, m);
                            // S0 = (random & 0x1F) - 16 lies in -16..15, and A0 = -(random & 0x3F)
                            // - 16 lies in -79..-16. For example, 0x3F gives -79. The two values
                            // are added to the child's +0x02 and +0x06.
                            c.S0 = c.V0 & 0x1F;
                            c.S0 = c.S0 - 16;
                            c.RA = 2149368016;
                            Random_te4(c, m);
                            c.A0 = c.V0 & 0x3F;
                            c.A0 = 0 - c.A0;
                            c.A0 = c.A0 - 16;
                            c.A1 = c.S0;
                            c.V0 = mem.ReadU16(c.S1 + 0x02);
                            c.V1 = mem.ReadU16(c.S1 + 0x06);
                            c.V0 = c.V0 + c.A1;
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 0x06, (ushort)c.V1);
                            c.RA = 2149368060;
                            // A0 and A1 still hold the two offsets, so ratan2 gets the +0x06
                            // offset first and the +0x02 offset second. Its result goes to the
                            // child's +0x1e.
                            SoTN_main.ratan2(c, m);
                            mem.WriteU16(c.S1 + 0x1e, (ushort)c.V0);
                            // Children from this loop get +0x24 one higher than this block, while
                            // the 0x23 child in step 1 gets one lower.
                            c.V0 = mem.ReadU16(c.S2 + 0x24);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                        }
                        c.V0 = ((int)c.S4 < 96) ? 1u : 0u;
                    } while (c.V0 != 0);
                    // After both loops the sound is played, +0x3c is cleared, +0x56 is set to 2
                    // and the step becomes 3. No branch handles step 3.
                    c.A0 = 0x61F;
                    c.RA = 2149368100;
                    TE4_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 0x2c);
                    c.V1 = 0x2;
                    mem.WriteU16(c.S2 + 0x3c, (ushort)0);
                    mem.WriteU16(c.S2 + 0x56, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 0xFF;
                    if (c.V1 == c.V0)
                    {
                        // FntPrint receives a format address in A0 and the sign-extended halfword
                        // at +0x56 in A1.
                        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0x56);
                        c.A0 = 2149318656; // 0x801C0000
                        c.A0 = c.A0 - 0x2304;
                        c.RA = 2149368148;
                        SoTN_main.FntPrint(c, m);
                        c.V0 = 2148073472; // 0x80090000
                        // Bit 0x80 of a fixed halfword is used with +0x30 as a latch. The
                        // increment happens once while the bit stays set, and clearing the bit
                        // resets the latch. If the latch is already set, stop also skips the 0x20
                        // check below.
                        c.V0 = mem.ReadU16(c.V0 + 0x6F48);
                        c.V0 = c.V0 & 0x80;
                        bool stop = false;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S2 + 0x30);
                            if (c.V0 != 0)
                            {
                                stop = true;
                            }
                            else
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x56);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S2 + 0x30);
                                c.V0 = c.V0 | 1;
                                mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
                            }
                        }
                        else
                        {
                            mem.WriteU16(c.S2 + 0x30, (ushort)0);
                        }
                        if (!stop)
                        {
                            c.V0 = 2148073472; // 0x80090000
                            // Uses the same latch scheme for bit 0x20, with +0x2e as the latch,
                            // and decrements instead of incrementing.
                            c.V0 = mem.ReadU16(c.V0 + 0x6F48);
                            c.V0 = c.V0 & 0x20;
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S2 + 0x2e);
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 0x56);
                                    c.V0 = c.V0 - 1;
                                    mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 0x2e);
                                    c.V0 = c.V0 | 1;
                                    mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
                                }
                            }
                            else
                            {
                                mem.WriteU16(c.S2 + 0x2e, (ushort)0);
                            }
                        }
                    }
                }
            }
        }
        // Reloads every register saved in the prologue and releases the 0x90-byte frame, so the
        // caller sees its saved registers unchanged.
        c.RA = mem.ReadU32(c.SP + 0x88);
        c.S5 = mem.ReadU32(c.SP + 0x84);
        c.S4 = mem.ReadU32(c.SP + 0x80);
        c.S3 = mem.ReadU32(c.SP + 0x7c);
        c.S2 = mem.ReadU32(c.SP + 0x78);
        c.S1 = mem.ReadU32(c.SP + 0x74);
        c.S0 = mem.ReadU32(c.SP + 0x70);
        c.SP += 0x90;
    }

    /// <summary>
    /// Dispatches on the step at +0x2c. Step 0 derives the words at +0x08 and +0x0c from fields and
    /// random values. Step 1 adds 0x2000 to +0x0c on every call and moves +0x1e by 16 in a
    /// direction set by +0x08 and +0x14. Any other step does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntitySubWpnContGlass(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 0x2c);
        c.V0 = 0x1;
        if (c.V1 == 0)
        {
            c.A0 = 2149056512; // 0x80180000
            c.A0 = c.A0 + 2456;
            c.RA = 2149368412;
            TE4_InitializeEntity(c, m);
            // +0x56 copies +0x30, and +0x16 grows by +0x86. The word at +0x08 starts as the
            // sign-extended +0x84 shifted left 12; for example, +0x84 = 2 gives 0x2000.
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = 0x4;
            mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x16);
            c.A0 = mem.ReadU16(c.S0 + 0x86);
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x84);
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V1 = c.V1 << 12;
            mem.WriteU32(c.S0 + 0x08, c.V1);
            c.RA = 2149368460;
            // 0x8000 is added and the first random value shifted by 8 is subtracted. For example,
            // 0x2000 with random 0x40 becomes 0x2000 + 0x8000 - 0x4000 = 0x6000.
            Random_te4(c, m);
            c.A0 = 0x8000;
            c.V1 = mem.ReadU32(c.S0 + 0x08);
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S0 + 0x08, c.V1);
            c.RA = 2149368488;
            Random_te4(c, m);
            // The second random value is cut to 0–31 and shifted by 12, so +0x0c drops by anything
            // from 0 to 0x1F000.
            c.V0 = c.V0 & 0x1F;
            c.V1 = mem.ReadU32(c.S0 + 0x0c);
            c.V0 = c.V0 << 12;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S0 + 0x0c, c.V1);
        }
        else if (c.V1 == c.V0)
        {
            c.RA = 2149368520;
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0c);
            c.V1 = mem.ReadU32(c.S0 + 0x08);
            c.V0 = c.V0 + 0x2000;
            mem.WriteU32(c.S0 + 0x0c, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x14);
            // +0x1e goes down by 16 when exactly one of "+0x08 nonzero" and "+0x14 nonzero" holds,
            // and goes up when both or neither hold. For example, +0x08 = 0x6000 with +0x14 = 0
            // lowers it by 16.
            if ((c.V1 == 0) == (c.V0 != 0))
            {
                c.V0 = mem.ReadU16(c.S0 + 0x1e);
                c.V0 = c.V0 - 16;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 0x1e);
                c.V0 = c.V0 + 16;
            }
            mem.WriteU16(c.S0 + 0x1e, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Dispatches on the step at +0x2c. Step 0 derives +0x08 and +0x0c from +0x1e through rcos and
    /// rsin. Step 1 animates the block and switches to step 2 when bit 0 of a word filled by an
    /// indirect call is set. Step 2 lowers +0x1c by 8 on each call and destroys the block at zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CC338(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x3c, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 0x2c);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            c.A0 = 2149056512; // 0x80180000
            c.A0 = c.A0 + 7188;
            c.A1 = c.S0;
            c.RA = 2149368800;
            TE4_AnimateEntity(c, m);
            c.RA = 2149368808;
            func_801C2B70(c, m);
            // A2 points at a word in this routine's own frame, and bit 0 of that word is read
            // after the call. A0 is the sign-extended +0x02, and A1 is the sign-extended +0x06
            // plus 8.
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x02);
            c.V0 = mem.ReadU32(c.S0 + 0x0c);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x06);
            c.V0 = c.V0 + 0x2000;
            mem.WriteU32(c.S0 + 0x0c, c.V0);
            c.V0 = 2147745792; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 0x3948);
            c.A1 = c.A1 + 8;
            c.RA = 2149368856;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                c.V1 = mem.ReadU16(c.S0 + 0x2c);
                // On the switch, +0x19 becomes 2, +0x1c becomes 0x100 and +0x0c is replaced by
                // 0x4000. +0x08 is multiplied by 8 through the shift (for example, 0x1000 becomes
                // 0x8000), and the step advances by one.
                mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                c.V0 = 0x100;
                mem.WriteU16(c.S0 + 0x1c, (ushort)c.V0);
                c.V0 = 0x4000;
                mem.WriteU32(c.S0 + 0x0c, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x08);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 << 3;
                mem.WriteU32(c.S0 + 0x08, c.V0);
                mem.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
            }
        }
        else
        {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0x0)
                {
                    c.A0 = 2149056512; // 0x80180000
                    c.A0 = c.A0 + 2228;
                    c.RA = 2149368724;
                    TE4_InitializeEntity(c, m);
                    // The sign-extended +0x1e feeds rcos for +0x08 and then rsin for +0x0c, and
                    // each result is multiplied by 16 by the shift.
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x1e);
                    c.V0 = 0x2;
                    mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                    c.V0 = 0x816D;
                    mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    c.V0 = 0x70;
                    mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.RA = 2149368756;
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x1e);
                    c.V0 = c.V0 << 4;
                    mem.WriteU32(c.S0 + 0x08, c.V0);
                    c.RA = 2149368772;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 4;
                    mem.WriteU32(c.S0 + 0x0c, c.V0);
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.RA = 2149368932;
                    func_801C2B70(c, m);
                    // Only the low 16 bits of +0x1c are tested. Starting from the 0x100 written
                    // when step 2 begins, the block is destroyed on the 32nd call.
                    c.V0 = mem.ReadU16(c.S0 + 0x1c);
                    c.V0 = c.V0 - 8;
                    mem.WriteU16(c.S0 + 0x1c, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149368968;
                        TE4_DestroyEntity(c, m);
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }

    /// <summary>
    /// Dispatches on the step at +0x2c. Step 0 sets scale-like halfwords at +0x1a and +0x1c to
    /// 0x100 and takes +0x0c from a table. Step 1 lowers +0x0c by 0x400 and both halfwords by 8 on
    /// each call, destroying the block when they reach zero. Other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CC49C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 0x2c);
        c.V0 = 0x1;
        if (c.V1 == 0)
        {
            c.A0 = 2149056512; // 0x80180000
            c.A0 = c.A0 + 2456;
            c.RA = 2149369052;
            TE4_InitializeEntity(c, m);
            c.V0 = 0x3;
            mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0x100;
            mem.WriteU16(c.S0 + 0x1c, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
            // +0x56 becomes +0x30 plus 8. +0x0c comes from a 4-byte word table indexed by +0x30;
            // for example, +0x30 = 1 reads 0x1C24 + 4.
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            mem.WriteU32(c.S0 + 0x08, 0u);
            c.V0 = c.V0 + 8;
            c.V1 = c.V1 << 2;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 0x1C24);
            mem.WriteU32(c.S0 + 0x0c, c.V0);
        }
        else if (c.V1 == c.V0)
        {
            c.RA = 2149369124;
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0c);
            c.V1 = mem.ReadU16(c.S0 + 0x1c);
            c.V0 = c.V0 - 0x400;
            c.V1 = c.V1 - 8;
            mem.WriteU32(c.S0 + 0x0c, c.V0);
            c.V0 = c.V1;
            // +0x1a and +0x1c always hold the same value here, so starting from 0x100 they reach
            // zero together on the 32nd call, which destroys the block.
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S0 + 0x1c, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
            if (c.V1 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149369172;
                TE4_DestroyEntity(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Steps 0 and 1 share one path, in which step 0 first initializes and clears +0x3c. The shared
    /// path animates the block with a table chosen by +0x30 and sets +0x0c from rsin of +0x1e. It
    /// then resets the block to step 0 when a halfword 0x90 bytes below it is not 1. Other steps do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CC568(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2c);
        // S1 keeps +0x30 across the callee calls, because it is a saved register; it indexes the
        // pointer table below.
        c.S1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = 0x1;
        if (c.V1 == 0 || c.V1 == c.V0)
        {
            if (c.V1 == 0)
            {
                c.A0 = 2149056512; // 0x80180000
                c.A0 = c.A0 + 2216;
                c.RA = 2149369260;
                TE4_InitializeEntity(c, m);
                mem.WriteU16(c.S0 + 0x3c, (ushort)0);
            }
            c.RA = 2149369272;
            func_801C2B70(c, m);
            // The first argument to TE4_AnimateEntity is a word from a 4-byte table indexed by
            // +0x30; for example, 2 reads 0x1508 + 8.
            c.V0 = c.S1 << 2;
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 0x1508);
            c.A1 = c.S0;
            c.RA = 2149369296;
            TE4_AnimateEntity(c, m);
            // +0x0c is twice rsin of the current +0x1e. +0x1e then advances by 32, so the next
            // call samples a later argument.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x1e);
            c.RA = 2149369308;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU16(c.S0 + 0x1e);
            c.V0 = c.V0 << 1;
            mem.WriteU32(c.S0 + 0x0c, c.V0);
            c.V1 = c.V1 + 32;
            mem.WriteU16(c.S0 + 0x1e, (ushort)c.V1);
            // The halfword 0x90 bytes before this block is compared with 1. Any other value stores
            // 3 at +0x26 and a fixed address at +0x28. It also clears +0x50, +0x52 and the step,
            // and sets +0x3c to 1, so the next call reruns step-0 initialization.
            c.V1 = mem.ReadU16(c.S0 - 0x90);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x3;
            }
            else
            {
                c.V0 = 0x3;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 2149318656; // 0x801C0000
                c.V0 = c.V0 + 17504;
                mem.WriteU32(c.S0 + 0x28, c.V0);
                c.V0 = 0x1;
                mem.WriteU16(c.S0 + 0x52, (ushort)0);
                mem.WriteU16(c.S0 + 0x50, (ushort)0);
                mem.WriteU16(c.S0 + 0x2c, (ushort)0);
                mem.WriteU16(c.S0 + 0x3c, (ushort)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
}
