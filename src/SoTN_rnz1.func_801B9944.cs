/*
 * Drives two kinds of effect objects and a text banner. Each one asks a routine reached through a
 * stored function pointer for a block of linked 52-byte records in the table at 0x80086FEC; the
 * result is a record index, or -1 when none could be had. The two entity handlers keep that index
 * at entity +0x64 and rebuild the record address from it on every call. They branch on the
 * halfword at entity +0x2c: 0 runs setup once, and 1 runs the per-call update.
 * RNZ1_BottomCornerText lays a byte string out into such records, and func_801BA174_rnz1 is a
 * small helper that moves a signed halfword toward a target.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    /// <summary>
    /// Entity handler: A0 points at the entity. On setup it allocates one record chain and launches
    /// the entity from a per-type table. On every surviving call it copies the entity position into
    /// the head record and fades that record's bytes until it destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9944(CpuContext c, IMemory m)
    {
        // A 0x38-byte frame holds RA and S0–S6, because the calls below may overwrite them; S1
        // keeps the entity pointer for the whole method.
        var a = (PSMemory)m;
        c.SP -= 0x38u;
        a.WriteU32(c.SP + 0x1cu, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x34u, c.RA);
        a.WriteU32(c.SP + 0x30u, c.S6);
        a.WriteU32(c.SP + 0x2cu, c.S5);
        a.WriteU32(c.SP + 0x28u, c.S4);
        a.WriteU32(c.SP + 0x24u, c.S3);
        a.WriteU32(c.SP + 0x20u, c.S2);
        a.WriteU32(c.SP + 0x18u, c.S0);
        // The halfword at +0x30 is split in two: the low byte in S4 later indexes the 8-byte table
        // at 0x80181F04, and the high byte, kept shifted in S5/S6, picks a direction and adds a
        // velocity term.
        c.S4 = a.ReadU16(c.S1 + 0x30u);
        c.V1 = a.ReadU16(c.S1 + 0x2cu);
        c.S5 = c.S4 & 0xff00u;
        c.S4 = c.S4 & 0x00ffu;
        bool destroy = false;
        if (c.V1 == 0)
        {
            c.S6 = c.S5;
            // Setup passes 0x80180B64 to RNZ1_InitializeEntity before anything else is filled in.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb64u;
            c.RA = 0x801b99a8u;
            RNZ1_InitializeEntity(c, m);
            c.A0 = 1;
            c.V0 = 0x80040000u;
            // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 1 and A1 = 1; the
            // result is used as a record index.
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 1;
            c.RA = 0x801b99c0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count, sign-extended, so 0xFFFF also compares
            // equal to -1 and the entity is destroyed.
            c.V0 = (uint)(((int)c.V0) << 16);
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                destroy = true;
            }
            else
            {
                // index*52 is built from shifts and adds: ((i*2+i)*4+i)*4. For i = 3 that gives
                // 156 (0x9C), so S0 = 0x80086FEC + 0x9C = 0x80087088.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fecu;
                c.S0 = c.V0 + c.V1;
                c.S2 = a.ReadU16(c.S1 + 0x0002u);
                c.S3 = a.ReadU16(c.S1 + 0x0006u);
                c.V0 = a.ReadU32(c.S1 + 0x0034u);
                c.V1 = 0x00800000u;
                // The index is stored at +0x64 so that later calls can find the same chain, and
                // bit 0x00800000 is set in the flags word at +0x34.
                a.WriteU32(c.S1 + 0x0064u, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 0x0034u, c.V0);
                c.RA = 0x801b9a10u;
                // The y halfword at +0x06 is lowered by a random 0–3, and x at +0x02 is shifted by
                // another random 0–3.
                Random_rnz1(c, m);
                c.V0 = c.V0 & 0x0003u;
                c.S3 = c.S3 - c.V0;
                // S5 holds 0x0000–0xFF00, so S5<<16 is positive only for 0x0100–0x7F00; that range
                // adds the x offset, and 0 or 0x8000 and above subtract it.
                c.V0 = c.S5 << 16;
                if ((int)c.V0 > 0)
                {
                    c.RA = 0x801b9a2cu;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 0x0003u;
                    c.S2 = c.S2 + c.V0;
                }
                else
                {
                    c.RA = 0x801b9a40u;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 0x0003u;
                    c.S2 = c.S2 - c.V0;
                }
                a.WriteU16(c.S1 + 0x0002u, (ushort)(c.S2 & 0xffffu));
                if (c.S0 == 0)
                {
                    a.WriteU16(c.S1 + 0x0006u, (ushort)(c.S3 & 0xffffu));
                }
                else
                {
                    a.WriteU16(c.S1 + 0x0006u, (ushort)(c.S3 & 0xffffu));
                    c.A0 = 0x0002u;
                    c.V1 = 0x0060u;
                    c.A2 = 0x0080u;
                    c.A1 = 0x0033u;
                    // Every record in the chain gets the jittered position, bytes 0x60/0x60/0x80
                    // at +4..+6, 2 at +0x0C/+0x0D, 0x33 at +0x32 and entity +0x24 plus 2 at +0x26.
                    // The u32 at +0 links to the next record, and 0 ends the chain.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU8(c.S0 + 0x000cu, (byte)c.A0);
                        a.WriteU8(c.S0 + 0x000du, (byte)c.A0);
                        a.WriteU16(c.S0 + 0x0008u, (ushort)(c.S2 & 0xffffu));
                        a.WriteU16(c.S0 + 0x000au, (ushort)(c.S3 & 0xffffu));
                        a.WriteU8(c.S0 + 0x0004u, (byte)c.V1);
                        a.WriteU8(c.S0 + 0x0005u, (byte)c.V1);
                        a.WriteU8(c.S0 + 0x0006u, (byte)c.A2);
                        c.V0 = a.ReadU16(c.S1 + 0x0024u);
                        a.WriteU16(c.S0 + 0x0032u, (ushort)(c.A1 & 0xffffu));
                        c.V0 = c.V0 + 2;
                        a.WriteU16(c.S0 + 0x0026u, (ushort)(c.V0 & 0xffffu));
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // S4*8 indexes 8-byte entries at 0x80181F04: the first word becomes +0x08 and the
                // second becomes +0x0C.
                c.A1 = c.S4 << 3;
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = a.ReadU32(c.At + 0x1f04u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1f04u;
                // S6 is treated as a signed halfword. When it is positive the table's first word
                // is negated, and S6*16 is then added. For example, S6 = 0x0100 and a table word
                // of 0x8000 give -0x8000 + 0x1000 = -0x7000.
                c.V0 = c.S6 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                if ((int)c.V0 > 0)
                {
                    c.V1 = 0u - c.V1;
                }
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                a.WriteU32(c.S1 + 0x0008u, c.V0);
                c.V0 = c.A0 + c.A1;
                c.V1 = a.ReadU32(c.V0 + 0x0004u);
                c.V0 = 0x00004000u;
                // +0x7C = 0x4000 is the amount subtracted from +0x0C on each update call.
                a.WriteU32(c.S1 + 0x007cu, c.V0);
                a.WriteU32(c.S1 + 0x000cu, c.V1);
            }
        }
        else
        {
            c.S6 = c.S5;
            c.V0 = 1;
            // Update: func_801B066C runs with the entity in A0, then +0x0C is reduced by the value
            // at +0x7C. Values of +0x2C other than 0 and 1 skip straight to the fade below.
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                c.RA = 0x801b9af8u;
                func_801B066C(c, m);
                c.V0 = a.ReadU32(c.S1 + 0x000cu);
                c.V1 = a.ReadU32(c.S1 + 0x007cu);
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 0x000cu, c.V0);
            }
        }
        // Runs on the setup call too, so the first fade step happens in the same call that spawned
        // the entity. Only the head record is touched here.
        if (!destroy)
        {
            c.S2 = a.ReadU16(c.S1 + 0x0002u);
            c.V1 = a.ReadU32(c.S1 + 0x0064u);
            c.S3 = a.ReadU16(c.S1 + 0x0006u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fecu;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.S0 + 0x0006u);
            a.WriteU16(c.S0 + 0x0008u, (ushort)(c.S2 & 0xffffu));
            // The exit test reads +0x06 before this call's decrement, so a record showing 8 still
            // gets faded to 0 and is destroyed on the next call.
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S0 + 0x000au, (ushort)(c.S3 & 0xffffu));
                destroy = true;
            }
            else
            {
                a.WriteU16(c.S0 + 0x000au, (ushort)(c.S3 & 0xffffu));
                c.V1 = a.ReadU8(c.S0 + 0x0005u);
                c.V0 = a.ReadU8(c.S0 + 0x0006u);
                // +0x05 falls by 6 and is copied to +0x04, and +0x06 falls by 8 (adding 0xF8 wraps
                // mod 256). Starting from 0x60 and 0x80, both reach 0 after 16 calls, and the 17th
                // call destroys the entity.
                c.V1 = c.V1 - 6;
                c.V0 = c.V0 + 0xf8;
                a.WriteU8(c.S0 + 0x0006u, (byte)(c.V0 & 0xff));
                a.WriteU8(c.S0 + 0x0005u, (byte)(c.V1 & 0xff));
                a.WriteU8(c.S0 + 0x0004u, (byte)(c.V1 & 0xff));
            }
        }
        if (destroy)
        {
            c.A0 = c.S1;
            c.RA = 0x801b9b74u;
            DestroyEntity_rnz1(c, m);
        }
        // Restores the saved registers in the same frame layout and pops the 0x38 bytes.
        c.RA = a.ReadU32(c.SP + 0x34u);
        c.S6 = a.ReadU32(c.SP + 0x30u);
        c.S5 = a.ReadU32(c.SP + 0x2cu);
        c.S4 = a.ReadU32(c.SP + 0x28u);
        c.S3 = a.ReadU32(c.SP + 0x24u);
        c.S2 = a.ReadU32(c.SP + 0x20u);
        c.S1 = a.ReadU32(c.SP + 0x1cu);
        c.S0 = a.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x38u;
    }

    /// <summary>
    /// Entity handler that bursts a record chain out from the entity position. Each record except
    /// the last gets a random start and velocity, rises in 16.16 fixed point, stops accelerating
    /// past a speed limit and then fades. A halfword countdown at +0x7C ends the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9BA0(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP -= 0x30u;
        a.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x28u, c.RA);
        a.WriteU32(c.SP + 0x24u, c.S5);
        a.WriteU32(c.SP + 0x20u, c.S4);
        a.WriteU32(c.SP + 0x1cu, c.S3);
        a.WriteU32(c.SP + 0x18u, c.S2);
        a.WriteU32(c.SP + 0x10u, c.S0);
        // S5/S4 take the entity's x (+0x02) and y (+0x06) halfwords, used only by setup as the
        // spawn centre.
        c.S5 = a.ReadU16(c.S1 + 0x0002u);
        c.V1 = a.ReadU16(c.S1 + 0x002cu);
        c.S4 = a.ReadU16(c.S1 + 0x0006u);
        bool destroy = false;
        bool hideLast = false;
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb64u;
            c.RA = 0x801b9bf8u;
            RNZ1_InitializeEntity(c, m);
            c.A0 = 0x0011u;
            c.V0 = 0x80040000u;
            // Same allocation pattern as above, but through the pointer stored at 0x8003C7E0, with
            // A0 = 0x11 and A1 = 0x21.
            c.V0 = a.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0x0021u;
            c.RA = 0x801b9c10u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(((int)c.V0) << 16);
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                destroy = true;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fecu;
                c.S0 = c.V0 + c.V1;
                c.S2 = 0x00ffu;
                c.S3 = 0x0002u;
                c.V0 = 0x002fu;
                // The lifetime counter starts at 0x2F. Update decrements it first and destroys the
                // entity when it reaches 0, so 46 update calls move the records.
                a.WriteU16(c.S1 + 0x007cu, (ushort)(c.V0 & 0xffffu));
                c.V0 = a.ReadU32(c.S1 + 0x0034u);
                c.V1 = 0x00800000u;
                a.WriteU32(c.S1 + 0x0064u, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 0x0034u, c.V0);
                c.V0 = 0x0073u;
                // The loop stops at the record whose link is 0. That last record only gets +0x32 =
                // 0x73 and +0x26; its other fields are set by the hideLast block.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 0x0032u, (ushort)(c.V0 & 0xffffu));
                    c.V0 = a.ReadU16(c.S1 + 0x0024u);
                    c.V1 = a.ReadU32(c.S0 + 0x0000u);
                    c.V0 = c.V0 + 2;
                    if (c.V1 == 0)
                    {
                        a.WriteU16(c.S0 + 0x0026u, (ushort)(c.V0 & 0xffffu));
                        break;
                    }
                    a.WriteU16(c.S0 + 0x0026u, (ushort)(c.V0 & 0xffffu));
                    // Clearing the halfwords +0x10 and +0x14 zeroes the fractional halves. The
                    // words at +0x10 and +0x14 are 16.16 values whose integer parts are the
                    // halfwords +0x12 and +0x16.
                    a.WriteU16(c.S0 + 0x0014u, (ushort)0);
                    a.WriteU16(c.S0 + 0x0010u, (ushort)0);
                    c.RA = 0x801b9c8cu;
                    SoTN_main.rand(c, m);
                    // The starting velocity at +0x1C is the entity's +0x0C word minus rand()*8.
                    c.V1 = a.ReadU32(c.S1 + 0x000cu);
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU32(c.S0 + 0x001cu, c.V1);
                    c.RA = 0x801b9ca0u;
                    SoTN_main.rand(c, m);
                    // The spawn offsets are y + 0..15 and x - 16..+15 (the masks 0x0F and 0x1F,
                    // minus 16).
                    c.V0 = c.V0 & 0x000fu;
                    c.V0 = c.S4 + c.V0;
                    a.WriteU16(c.S0 + 0x0016u, (ushort)(c.V0 & 0xffffu));
                    c.RA = 0x801b9cb0u;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0x001fu;
                    c.V0 = c.S5 + c.V0;
                    c.V0 = c.V0 - 0x0010;
                    a.WriteU16(c.S0 + 0x0012u, (ushort)(c.V0 & 0xffffu));
                    c.RA = 0x801b9cc4u;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0x000fu;
                    c.V1 = a.ReadU16(c.S0 + 0x0012u);
                    c.A0 = a.ReadU16(c.S0 + 0x0016u);
                    // +0x24 is a per-record timer of 32–47 calls. When it reaches 0, bit 0x8 is
                    // set in +0x32.
                    c.V0 = c.V0 + 0x0020;
                    a.WriteU16(c.S0 + 0x0024u, (ushort)(c.V0 & 0xffffu));
                    // Bytes +4..+6 start at 0xFF and +0x0C/+0x0D at 2. The spawn position is also
                    // copied to +0x08/+0x0A.
                    a.WriteU8(c.S0 + 0x0004u, (byte)(c.S2 & 0xffu));
                    a.WriteU8(c.S0 + 0x0005u, (byte)(c.S2 & 0xffu));
                    a.WriteU8(c.S0 + 0x0006u, (byte)(c.S2 & 0xffu));
                    a.WriteU8(c.S0 + 0x000cu, (byte)(c.S3 & 0xffu));
                    a.WriteU8(c.S0 + 0x000du, (byte)(c.S3 & 0xffu));
                    a.WriteU16(c.S0 + 0x0008u, (ushort)(c.V1 & 0xffffu));
                    a.WriteU16(c.S0 + 0x000au, (ushort)(c.A0 & 0xffffu));
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = 0x0073u;
                }
                hideLast = true;
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // The counter is compared after the decrement and the stored halfword is tested
                // via <<16, so a starting value of 0x2F destroys on the 47th update call.
                c.V0 = a.ReadU16(c.S1 + 0x007cu);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 0x007cu, (ushort)(c.V0 & 0xffffu));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU32(c.S1 + 0x0064u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6fecu;
                    c.S0 = c.V1 + c.V0;
                    // Walks the chain but stops before the last record, just as setup does.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.S0 + 0x0000u);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = a.ReadU16(c.S0 + 0x0008u);
                        c.V1 = a.ReadU16(c.S0 + 0x0024u);
                        c.A0 = a.ReadU16(c.S0 + 0x000au);
                        c.V1 = c.V1 - 1;
                        a.WriteU16(c.S0 + 0x0024u, (ushort)(c.V1 & 0xffffu));
                        c.V1 = c.V1 << 16;
                        a.WriteU16(c.S0 + 0x0012u, (ushort)(c.V0 & 0xffffu));
                        // The timer at +0x24 keeps being decremented after it hits 0, and it
                        // wraps. Bit 0x8 is set again on the call where it reads exactly 0.
                        if (c.V1 != 0)
                        {
                            a.WriteU16(c.S0 + 0x0016u, (ushort)(c.A0 & 0xffffu));
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 0x0016u, (ushort)(c.A0 & 0xffffu));
                            c.V0 = a.ReadU16(c.S0 + 0x0032u);
                            c.V0 = c.V0 | 0x0008u;
                            a.WriteU16(c.S0 + 0x0032u, (ushort)(c.V0 & 0xffffu));
                        }
                        // The velocity is added to the 32-bit word at +0x14. In little-endian
                        // layout this carries into the halfword +0x16, which is copied to +0x0A
                        // below.
                        c.V0 = a.ReadU32(c.S0 + 0x0014u);
                        c.V1 = a.ReadU32(c.S0 + 0x001cu);
                        c.A0 = a.ReadU32(c.S0 + 0x001cu);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 0x0014u, c.V0);
                        // Velocity changes by -0x3800 per call until it is below -0x8000, then
                        // stays fixed. From 0 it goes -0x3800, -0x7000, -0xA800, which is three
                        // steps.
                        c.V0 = (uint)((int)c.A0 < -0x8000 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A0 - 0x3800;
                            a.WriteU32(c.S0 + 0x001cu, c.V0);
                        }
                        else
                        {
                            // Once velocity is capped, bytes +4..+6 each fall by 4 per call. From
                            // 0xFF there are at most 46 calls, and 46*4 = 184, so they cannot wrap
                            // below 0.
                            c.V0 = c.A0 - 0x3800;
                            c.V0 = a.ReadU8(c.S0 + 0x0004u);
                            c.V1 = a.ReadU8(c.S0 + 0x0006u);
                            c.V0 = c.V0 + 0xfc;
                            a.WriteU8(c.S0 + 0x0004u, (byte)(c.V0 & 0xff));
                            c.V0 = a.ReadU8(c.S0 + 0x0005u);
                            c.V1 = c.V1 + 0xfc;
                            a.WriteU8(c.S0 + 0x0006u, (byte)(c.V1 & 0xff));
                            c.V0 = c.V0 + 0xfc;
                            a.WriteU8(c.S0 + 0x0005u, (byte)(c.V0 & 0xff));
                        }
                        c.V0 = a.ReadU16(c.S0 + 0x0012u);
                        c.V1 = a.ReadU16(c.S0 + 0x0016u);
                        a.WriteU16(c.S0 + 0x0008u, (ushort)(c.V0 & 0xffffu));
                        a.WriteU16(c.S0 + 0x000au, (ushort)(c.V1 & 0xffffu));
                        c.S0 = a.ReadU32(c.S0);
                    }
                    hideLast = true;
                }
                else
                {
                    destroy = true;
                }
            }
        }
        // Destroy wins over hideLast. In the destroy case S0 may not point at a record at all.
        if (destroy)
        {
            c.A0 = c.S1;
            c.RA = 0x801b9d24u;
            DestroyEntity_rnz1(c, m);
        }
        else if (hideLast)
        {
            // S0 is the final record of the chain here. Its +0x0C byte and both +0x08/+0x0A
            // halfwords are cleared, and bit 0x8 of +0x32 is cleared.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x0032u);
            a.WriteU8(c.S0 + 0x000cu, (byte)0);
            a.WriteU16(c.S0 + 0x0008u, (ushort)0);
            a.WriteU16(c.S0 + 0x000au, (ushort)0);
            c.V0 = c.V0 & 0xfff7u;
            a.WriteU16(c.S0 + 0x0032u, (ushort)(c.V0 & 0xffffu));
        }
        c.RA = a.ReadU32(c.SP + 0x28u);
        c.S5 = a.ReadU32(c.SP + 0x24u);
        c.S4 = a.ReadU32(c.SP + 0x20u);
        c.S3 = a.ReadU32(c.SP + 0x1cu);
        c.S2 = a.ReadU32(c.SP + 0x18u);
        c.S1 = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x30u;
    }

    /// <summary>
    /// Lays a byte string (A0) out into a record chain along the bottom row. The low byte of A1
    /// picks the placement: 0 right-aligns the text so it ends at 0xD4, and nonzero left-aligns it
    /// at 7 and changes the colour bytes. The index goes to 0x80097414; on success 0x130 is written
    /// to 0x80097410.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_BottomCornerText(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // The 0x60-byte frame holds a 64-byte scratch buffer at SP+0x10, plus S0, S1 and RA.
        c.SP -= 0x60u;
        a.WriteU32(c.SP + 0x54u, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 0x10u;
        a.WriteU32(c.SP + 0x50u, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 0x3fu;
        a.WriteU32(c.SP + 0x58u, c.RA);
        // The counter goes 0x3F down to -1, so 64 bytes are cleared.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8(c.A1 + 0x0000u, (byte)0);
            c.V0 = c.V0 - 1;
            if ((int)c.V0 < 0)
            {
                break;
            }
            c.A1 = c.A1 + 0x0001u;
        }
        c.A1 = c.A1 + 0x0001u;
        c.A1 = c.SP + 0x10u;
        c.V0 = 0x00ffu;
        // 0xFF is an escape: 0xFF 0x00 ends the copy, and 0xFF followed by any other byte copies
        // that byte. A plain 0 byte is copied and does not end the string.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A0 + 0x0000u);
            if (c.V1 != c.V0)
            {
                c.A0 = c.A0 + 0x0001u;
            }
            else
            {
                c.A0 = c.A0 + 0x0001u;
                c.V1 = a.ReadU8(c.A0 + 0x0000u);
                if (c.V1 == 0)
                {
                    c.A0 = c.A0 + 0x0001u;
                    break;
                }
                c.A0 = c.A0 + 0x0001u;
            }
            a.WriteU8(c.A1 + 0x0000u, (byte)(c.V1 & 0xff));
            // S0 adds 8 per nonzero byte and 4 per zero byte, giving a pixel width; T5 counts the
            // nonzero bytes. For example, "A", 0, "B" gives S0 = 20 and T5 = 2.
            if (c.V1 == 0)
            {
                c.A1 = c.A1 + 0x0001u;
            }
            else
            {
                c.A1 = c.A1 + 0x0001u;
                c.T5 = c.T5 + 1;
                c.S0 = c.S0 + 0x0008u;
                continue;
            }
            c.S0 = c.S0 + 0x0004u;
        }
        // Asks for T5 + 4 records: four fixed ones plus one per nonzero byte.
        c.A1 = c.T5 & 0xffffu;
        c.A0 = 0x0006u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3848u);
        c.A1 = c.A1 + 0x0004u;
        c.RA = 0x801b9edcu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(((int)c.V0) << 16);
        c.V1 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xffffffffu;
        c.At = 0x80090000u;
        // The sign-extended index is stored even when it is -1; on -1 nothing else happens.
        a.WriteU32(c.At + 0x7414u, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fecu;
            c.T4 = c.V0 + c.V1;
            // Record +0x07 = 3, and the eleven colour bytes in the 12-byte-spaced groups starting
            // at +0x04 are zeroed.
            c.V0 = 3;
            a.WriteU8(c.T4 + 0x0007u, (byte)(c.V0 & 0xff));
            c.V0 = c.S1 & 0xffu;
            a.WriteU8(c.T4 + 0x0028u, (byte)0);
            a.WriteU8(c.T4 + 0x001cu, (byte)0);
            a.WriteU8(c.T4 + 0x0010u, (byte)0);
            a.WriteU8(c.T4 + 0x0004u, (byte)0);
            a.WriteU8(c.T4 + 0x0029u, (byte)0);
            a.WriteU8(c.T4 + 0x001du, (byte)0);
            a.WriteU8(c.T4 + 0x0011u, (byte)0);
            a.WriteU8(c.T4 + 0x0005u, (byte)0);
            a.WriteU8(c.T4 + 0x002au, (byte)0);
            a.WriteU8(c.T4 + 0x001eu, (byte)0);
            a.WriteU8(c.T4 + 0x0012u, (byte)0);
            // A1 low byte 0 sets +0x05/+0x11 to 0x5F; nonzero sets +0x06/+0x12 to 0xAF instead
            // (+0x06 is first zeroed and then overwritten).
            if (c.V0 == 0)
            {
                a.WriteU8(c.T4 + 0x0006u, (byte)0);
                c.V0 = 0x005fu;
                a.WriteU8(c.T4 + 0x0011u, (byte)(c.V0 & 0xff));
                a.WriteU8(c.T4 + 0x0005u, (byte)(c.V0 & 0xff));
            }
            else
            {
                a.WriteU8(c.T4 + 0x0006u, (byte)0);
                c.V0 = 0x00afu;
                a.WriteU8(c.T4 + 0x0012u, (byte)(c.V0 & 0xff));
                a.WriteU8(c.T4 + 0x0006u, (byte)(c.V0 & 0xff));
            }
            c.V0 = c.S1 & 0xffu;
            // Right alignment: T5 = 0xD4 - width, so V1 = T5 + S0 is always 0xD4. Left alignment:
            // T5 = 7 and V1 = 11 + width. With width 16: right gives 196/212, and left gives 7/27.
            if (c.V0 == 0)
            {
                c.T5 = 0x0007u;
                c.V0 = 0x00d4u;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 0x0007u;
                c.S0 = c.S0 + 0x0004u;
            }
            // T2/T3 (T5+10 and V1+24) are reserved for the fourth record. V1+0x20 spans the first
            // record from T5.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 0x0020u;
            c.T2 = c.T5 + 0x000au;
            c.T3 = c.V1 + 0x0018u;
            a.WriteU16(c.T4 + 0x002cu, (ushort)(c.V0 & 0xffffu));
            a.WriteU16(c.T4 + 0x0014u, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x00d0u;
            a.WriteU16(c.T4 + 0x0016u, (ushort)(c.V0 & 0xffffu));
            a.WriteU16(c.T4 + 0x000au, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x00dfu;
            a.WriteU16(c.T4 + 0x002eu, (ushort)(c.V0 & 0xffffu));
            a.WriteU16(c.T4 + 0x0022u, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x01eeu;
            a.WriteU16(c.T4 + 0x0026u, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x0011u;
            c.A1 = 0x001fu;
            c.A0 = 0x0197u;
            a.WriteU16(c.T4 + 0x0032u, (ushort)(c.V0 & 0xffffu));
            // V0 = T5-6 is taken before T5 moves 16 to the right, which is where the first
            // character record will start.
            c.V0 = c.T5 - 0x0006;
            c.T1 = 0x00cbu;
            c.T0 = 0x0010u;
            c.A2 = 0x0018u;
            c.A3 = 0x01efu;
            a.WriteU16(c.T4 + 0x0020u, (ushort)(c.T5 & 0xffffu));
            a.WriteU16(c.T4 + 0x0008u, (ushort)(c.T5 & 0xffffu));
            c.T5 = c.T5 + 0x0010;
            // The second and third records share every field except +0x08 (T5-6 versus V1+0x16)
            // and +0x0C (0x80 versus 0xA8).
            c.T4 = a.ReadU32(c.T4 + 0x0000u);
            c.V1 = c.V1 + 0x0016;
            a.WriteU16(c.T4 + 0x0008u, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x80u;
            a.WriteU16(c.T4 + 0x001au, (ushort)(c.A1 & 0xffffu));
            a.WriteU16(c.T4 + 0x000eu, (ushort)(c.A0 & 0xffffu));
            a.WriteU16(c.T4 + 0x000au, (ushort)(c.T1 & 0xffffu));
            a.WriteU8(c.T4 + 0x000cu, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x000du, (byte)0);
            a.WriteU8(c.T4 + 0x0018u, (byte)(c.T0 & 0xff));
            a.WriteU8(c.T4 + 0x0019u, (byte)(c.A2 & 0xff));
            a.WriteU16(c.T4 + 0x0026u, (ushort)(c.A3 & 0xffffu));
            a.WriteU16(c.T4 + 0x0032u, (ushort)0);
            c.T4 = a.ReadU32(c.T4 + 0x0000u);
            c.V0 = 0x00a8u;
            a.WriteU16(c.T4 + 0x001au, (ushort)(c.A1 & 0xffffu));
            a.WriteU16(c.T4 + 0x000eu, (ushort)(c.A0 & 0xffffu));
            a.WriteU16(c.T4 + 0x0008u, (ushort)(c.V1 & 0xffffu));
            a.WriteU16(c.T4 + 0x000au, (ushort)(c.T1 & 0xffffu));
            a.WriteU8(c.T4 + 0x000cu, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x000du, (byte)0);
            a.WriteU8(c.T4 + 0x0018u, (byte)(c.T0 & 0xff));
            a.WriteU8(c.T4 + 0x0019u, (byte)(c.A2 & 0xff));
            a.WriteU16(c.T4 + 0x0026u, (ushort)(c.A3 & 0xffffu));
            a.WriteU16(c.T4 + 0x0032u, (ushort)0);
            // The fourth record gets +0x07 = 4, spans T2..T3 by 0xCD..0xE1, and carries its own
            // byte set.
            c.T4 = a.ReadU32(c.T4 + 0x0000u);
            c.V0 = 0x0004u;
            a.WriteU8(c.T4 + 0x0007u, (byte)(c.V0 & 0xff));
            c.V0 = 0x00cdu;
            a.WriteU16(c.T4 + 0x0016u, (ushort)(c.V0 & 0xffffu));
            a.WriteU16(c.T4 + 0x000au, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x00e1u;
            a.WriteU16(c.T4 + 0x002eu, (ushort)(c.V0 & 0xffffu));
            a.WriteU16(c.T4 + 0x0022u, (ushort)(c.V0 & 0xffffu));
            c.V0 = 0x0098u;
            a.WriteU8(c.T4 + 0x0024u, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x000cu, (byte)(c.V0 & 0xff));
            c.V0 = 0x009cu;
            a.WriteU8(c.T4 + 0x0030u, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x0018u, (byte)(c.V0 & 0xff));
            c.V0 = 0x0002u;
            a.WriteU8(c.T4 + 0x0019u, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x000du, (byte)(c.V0 & 0xff));
            c.V0 = 0x0016u;
            a.WriteU16(c.T4 + 0x001au, (ushort)(c.A1 & 0xffffu));
            a.WriteU16(c.T4 + 0x000eu, (ushort)(c.A0 & 0xffffu));
            a.WriteU16(c.T4 + 0x0020u, (ushort)(c.T2 & 0xffffu));
            a.WriteU16(c.T4 + 0x0008u, (ushort)(c.T2 & 0xffffu));
            a.WriteU16(c.T4 + 0x002cu, (ushort)(c.T3 & 0xffffu));
            a.WriteU16(c.T4 + 0x0014u, (ushort)(c.T3 & 0xffffu));
            a.WriteU8(c.T4 + 0x0031u, (byte)(c.V0 & 0xff));
            a.WriteU8(c.T4 + 0x0025u, (byte)(c.V0 & 0xff));
            a.WriteU16(c.T4 + 0x0026u, (ushort)(c.A3 & 0xffffu));
            a.WriteU16(c.T4 + 0x0032u, (ushort)0);
            c.T4 = a.ReadU32(c.T4 + 0x0000u);
            if (c.T4 == 0)
            {
                c.A1 = c.SP + 0x0010u;
            }
            else
            {
                c.A1 = c.SP + 0x0010u;
                c.T1 = 0x001eu;
                c.T0 = 0x0196u;
                c.A0 = 0x0008u;
                c.A3 = 0x01f0u;
                c.A2 = 0x00d4u;
                // Each nonzero buffer byte fills one record and advances the cursor by 8. A zero
                // byte uses no record and advances it by 4, which matches the width measured
                // above. The loop ends when the chain runs out.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.A1 + 0x0000u);
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A1 + 0x0001u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 0x0001u;
                        a.WriteU16(c.T4 + 0x0008u, (ushort)(c.T5 & 0xffffu));
                        // The byte picks an 8x8 cell: (b & 0x0F)*8 goes to +0x0C and (b >> 4)*8
                        // goes to +0x0D. For example, 0x35 gives 40 and 24.
                        c.V0 = c.V1 & 0x000fu;
                        c.V0 = c.V0 << 3;
                        a.WriteU8(c.T4 + 0x000cu, (byte)(c.V0 & 0xff));
                        c.V0 = c.V1 & 0x00f0u;
                        c.V0 = c.V0 >> 1;
                        a.WriteU16(c.T4 + 0x001au, (ushort)(c.T1 & 0xffffu));
                        a.WriteU16(c.T4 + 0x000eu, (ushort)(c.T0 & 0xffffu));
                        a.WriteU8(c.T4 + 0x000du, (byte)(c.V0 & 0xff));
                        a.WriteU8(c.T4 + 0x0019u, (byte)(c.A0 & 0xff));
                        a.WriteU8(c.T4 + 0x0018u, (byte)(c.A0 & 0xff));
                        a.WriteU16(c.T4 + 0x0026u, (ushort)(c.A3 & 0xffffu));
                        a.WriteU16(c.T4 + 0x0032u, (ushort)0);
                        a.WriteU16(c.T4 + 0x000au, (ushort)(c.A2 & 0xffffu));
                        c.T4 = a.ReadU32(c.T4 + 0x0000u);
                        c.T5 = c.T5 + 0x0008u;
                        continue;
                    }
                    c.T5 = c.T5 + 0x0004u;
                } while (c.T4 != 0);
            }
            c.V0 = 0x0130u;
            c.At = 0x80090000u;
            a.WriteU32(c.At + 0x7410u, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 0x58u);
        c.S1 = a.ReadU32(c.SP + 0x54u);
        c.S0 = a.ReadU32(c.SP + 0x50u);
        c.SP = c.SP + 0x60u;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward A1 by A2. It returns V0 = 1 and writes A1 exactly
    /// once the distance is below A2; otherwise it steps and returns 0. A step of 0 or less never
    /// returns 1, even when the value already equals the target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BA174_rnz1(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // The halfword is sign-extended, so the distance and comparisons are signed 32-bit. The SP
        // adjustment leaves the stack unused.
        c.V1 = (uint)(short)a.ReadU16(c.A0);
        c.SP -= 0x10u;
        c.V0 = c.V1 - c.A1;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
        if (c.V0 == 0)
        {
            // When the target is below the value, it steps down by A2. For example, 10 toward 3
            // with step 4 writes 6 and returns 0, and the next call sees a distance of 3 < 4,
            // writes 3 and returns 1.
            c.A3 = c.V1;
            c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A3 - c.A2;
            }
            else
            {
                c.V0 = c.A3 - c.A2;
                a.WriteU16(c.A0, (ushort)(c.V0 & 0xffffu));
            }
            // Re-reads after a possible step down. When the value is below the target, it steps up
            // by A2; both tests compare strictly, so at most one of them changes the value.
            c.V0 = (uint)(short)a.ReadU16(c.A0);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + c.A2;
            }
            else
            {
                c.V0 = c.V1 + c.A2;
                a.WriteU16(c.A0, (ushort)(c.V0 & 0xffffu));
            }
            c.V0 = 0;
        }
        else
        {
            c.A3 = c.V1;
            a.WriteU16(c.A0, (ushort)(c.A1 & 0xffffu));
            c.V0 = 0x0001u;
        }
        c.SP = c.SP + 0x10u;
    }
}
