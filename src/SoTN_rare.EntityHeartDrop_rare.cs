/*
 * Four routines that update entity records held in emulated memory. Each takes a record address in
 * A0 and keeps RA and any callee-saved registers on the emulated stack at SP. Three of them branch
 * on the halfword at record offset +44 as a step that later calls advance. EntityHeartDrop_rare,
 * EntityUnkId13_rare and the last step of EntityMessageBox_rare call the fixed routine at
 * 2149228376 with a record in A0. EntityMessageBox_rare claims a chain of linked records, lays
 * them out around the entity, draws characters into a scratch buffer and uploads it, then moves
 * the chain edges over several calls. CheckColliderOffsets_rare stands alone and turns a list of
 * offset pairs into a bit mask.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>
    /// Per-call update for one record in A0. On step 0 it chooses a handler from a flag bit and a
    /// table and stores it at +184. On steps 1–4 it may set that flag bit. On every path but one it
    /// then calls the stored handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_rare(CpuContext c, IMemory m)
    {
        // m must be a PSMemory at runtime; the cast throws otherwise.
        var p = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        // RA is saved because each Dispatcher.Call below loads c.RA with its own return address;
        // it is reloaded at L1 before the frame is released.
        p.WriteU32(c.SP + 16u, c.RA);
        // A zero step runs the setup below. A nonzero step skips to the marking check after the
        // else block, with V0 holding step<5.
        c.V0 = p.ReadU16(c.A2 + 44u);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            // Setup: +48 holds an index, and index+632 is kept at +180 as a bit number into a flag
            // array. The byte is at 2147745792-16660+(bit>>3) and the bit is bit&7. E.g. +48 = 5
            // gives 637, byte 79, bit 5.
            c.V0 = p.ReadU16(c.A2 + 48u);
            c.A0 = c.V0 + 632u;
            c.V0 = c.A0;
            p.WriteU16(c.A2 + 180u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 >> 3;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At - 16660u);
            c.V1 = c.A0 & 7u;
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
            c.V0 = c.V0 & 1u;
            // If the bit is clear, setup continues. If it is set, the routine at 2149228376 is
            // called with the record and the function returns at L1 without calling the +184
            // handler.
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - 632u;
            }
            else
            {
                c.A0 = c.A0 - 632u;
                c.A0 = c.A2;
                c.RA = 2149242708u;
                Dispatcher.Call(c, m, 2149228376u);
                goto L1;
            }
            // The original +48 index picks a halfword from the table at 2149056512+2620, two bytes
            // per entry, so index 5 reads offset 2630.
            c.V0 = c.A0 & 65535u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU16(c.At + 2620u);
            c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
            // Entries of 128 and above select handler 2149253120-15476 and drop 128 from the
            // value; smaller entries select 2149253120-18056 and keep the value. E.g. 130 gives
            // the first handler and 2, while 3 gives the second handler and 3.
            if (c.V0 == 0)
            {
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 15476u;
                p.WriteU32(c.A2 + 184u, c.V0);
                c.A0 = c.A0 - 128u;
            }
            else
            {
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 18056u;
                p.WriteU32(c.A2 + 184u, c.V0);
            }
            // +48 is replaced by the value plus 32768, kept to 16 bits, so 2 becomes 32770. The
            // new handler then runs at once via L0.
            c.V0 = 32768u;
            c.V0 = c.A0 + c.V0;
            p.WriteU16(c.A2 + 48u, (ushort)c.V0);
            goto L0;
        }
        // Reached only with a nonzero step. V0 still holds step<5, and A0 gets the bit number
        // stored during setup.
        c.A0 = p.ReadU16(c.A2 + 180u);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU8(c.A2 + 72u);
            // For steps 1–4 with a nonzero byte at +72, the flag bit is set by a read-modify-write
            // of the same byte that setup tests. The step then becomes 5, which skips this branch
            // while it stays 5. A later setup with the same +48 index then takes the early-return
            // path.
            if (c.V0 != 0)
            {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU8(c.At - 16660u);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                p.WriteU8(c.At - 16660u, (byte)c.V1);
                p.WriteU16(c.A2 + 44u, (ushort)c.V0);
                goto L0;
            }
            c.A1 = c.A0 >> 3;
        }
// Reached from every path except the bit-set exit in setup: the address stored at +184 is called
// with the record in A0.
L0:
        c.V0 = p.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 2149242892u;
        Dispatcher.Call(c, m, c.V0);
L1:
        c.RA = p.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
    /// <summary>
    /// Step machine for a box entity in A0. Step*4 indexes a five-entry address table at
    /// 2149187584+21400, and each known address maps to one label. Any other address is called
    /// through the dispatcher before returning, and steps of 5 or more do nothing. Across calls it
    /// claims a record chain, lays it out, draws and uploads a buffer, moves the chain edges over
    /// eight calls, then counts down to the fixed routine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rare(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // 80-byte frame: S0–S3 and RA are saved at SP+56..72 and restored at L8. SP+16..40 holds
        // outgoing stack arguments, a rectangle and a cursor.
        c.SP -= 80u;
        p.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 72u, c.RA);
        p.WriteU32(c.SP + 68u, c.S3);
        p.WriteU32(c.SP + 64u, c.S2);
        p.WriteU32(c.SP + 60u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 21400u);
            uint target = c.V0;
            switch (target)
            {
                case 2149242980u: goto L0;
                case 2149243208u: goto L1;
                case 2149244160u: goto L7;
                case 2149243684u: goto L3;
                case 2149243900u: goto L4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1816u;
            c.RA = 2149242996u;
            InitializeEntity_rare(c, m);
            c.V1 = 65536u;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.A0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0)
            {
                p.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Calls the function whose address is stored at 2147745792-14408, with A0=4 and A1=3.
            // The low 16 bits of its result, sign-extended, are a record index, and -1 means none
            // was given.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149243060u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // Index i addresses a 52-byte record at 2148007936+28652+52*i, computed as
            // ((i*3)*4+i)*4; e.g. i = 2 gives offset 104. The index is kept at +100, and later
            // steps recompute the same address from it.
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                p.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                // The walk starts at the record itself and follows the word at offset 0 until it
                // is zero, setting halfword +50 of each node to 8.
                if (c.A1 != 0)
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = p.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                else
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
            }
            else
            {
                // No record: the step is written back as 0 and the function returns, with +48 and
                // the flag changes already made.
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S0 + 44u, (ushort)0);
                goto L8;
            }
            // +124 points to a byte stream. Its first two bytes become the horizontal size at +128
            // and the vertical size at +130, and the pointer moves past them, so the draw step
            // starts at the third byte.
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.V0 = p.ReadU8(c.A0);
            p.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S0 + 124u);
            c.V1 = p.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 124u, c.V0);
            p.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            p.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            p.WriteU16(c.SP + 32u, (ushort)0);
            p.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149243256u;
            SoTN_main.ClearImage(c, m);
            // The record address is rebuilt from +100 and the chain is walked from the record
            // itself, with A2 counting nodes so that node 0 and later nodes get different fields.
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 != 0)
            {
                c.A2 = 0u;
                c.A0 = 128u;
                for (;;)
                {
                    Interrupts.Poll(c, m);
                    // Node 0 is centred on the entity: +8 = (+2) − w/2 and +10 = (+6) − h/2, where
                    // w and h come from +128 and +130, and their low bytes go to +24 and +25. E.g.
                    // +2 = 128 and w = 100 give +8 = 78.
                    if (c.A2 == 0)
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        p.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 128u);
                        c.V1 = p.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 6u);
                        p.WriteU8(c.A1 + 12u, (byte)0);
                        p.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = p.ReadU8(c.S0 + 128u);
                        p.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = p.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        p.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        p.WriteU8(c.A1 + 25u, (byte)c.V1);
                    }
                    else
                    {
                        // Later nodes sit 4 units outside the box: left x = (+2) − w/2 − 4 goes to
                        // +8 and +32, and right x = (+2) + w/2 + 4 goes to +20 and +44. Twelve
                        // bytes are cleared first, and four of them are set to 128 below.
                        c.V0 = 3u;
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V1 = p.ReadU16(c.S0 + 128u);
                        c.V0 = p.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        p.WriteU16(c.A1 + 32u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V1 = p.ReadU16(c.S0 + 128u);
                        c.V0 = p.ReadU16(c.S0 + 2u);
                        p.WriteU8(c.A1 + 40u, (byte)0);
                        p.WriteU8(c.A1 + 28u, (byte)0);
                        p.WriteU8(c.A1 + 16u, (byte)0);
                        p.WriteU8(c.A1 + 4u, (byte)0);
                        p.WriteU8(c.A1 + 41u, (byte)0);
                        p.WriteU8(c.A1 + 29u, (byte)0);
                        p.WriteU8(c.A1 + 17u, (byte)0);
                        p.WriteU8(c.A1 + 5u, (byte)0);
                        p.WriteU8(c.A1 + 42u, (byte)0);
                        p.WriteU8(c.A1 + 30u, (byte)0);
                        p.WriteU8(c.A1 + 18u, (byte)0);
                        p.WriteU8(c.A1 + 6u, (byte)0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        p.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 takes the top edge y = (+6) − h/2 − 4 and sets bytes 6, 18, 30
                        // and 42 to 128. Each node from index 2 on takes the bottom edge y = (+6)
                        // + h/2 + 4 and sets bytes 5, 17, 29 and 41. E.g. +6 = 100 and h = 40 give
                        // 76 and 124.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = p.ReadU16(c.S0 + 130u);
                            c.V0 = p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 42u, (byte)c.A0);
                            p.WriteU8(c.A1 + 30u, (byte)c.A0);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = p.ReadU16(c.S0 + 130u);
                            c.V0 = p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                            p.WriteU8(c.A1 + 17u, (byte)c.A0);
                            p.WriteU8(c.A1 + 5u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        p.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = 508u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 17u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // The step advances by one through the shared store at L6.
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
L3:
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V1 = p.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            {
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = p.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                p.WriteU16(c.SP + 40u, (ushort)0);
            }
            else
            {
                p.WriteU16(c.SP + 40u, (ushort)0);
                for (;;)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU8(c.S1, (byte)0);
                    c.V0 = p.ReadU16(c.S0 + 128u);
                    c.V1 = p.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    {
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 1u;
                        c.S1 = c.S2;
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
            }
            // Character loop: byte 0 ends it, and byte 1 clears the cursor halfword at SP+40 and
            // sets the destination to the buffer start plus 8*w, which is 16 rows of w/2 bytes.
            // Any other byte goes to BlitChar_rare with A1 = cursor address, A2 = destination and
            // A3 = w/2. BlitChar_rare's returned V0 becomes the next stream pointer.
            c.S3 = 1u;
            for (;;)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0);
                if (c.V0 == 0)
                {
                    c.A1 = 0u;
                    break;
                }
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                    goto L2;
                }
                c.A1 = c.SP + 40u;
                c.V0 = p.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                p.WriteU16(c.SP + 40u, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
L2:
                c.A3 = p.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149243844u;
                BlitChar_rare(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer in A0, A1 still 0 from the loop exit, A2 and A3 zero, and
            // stack arguments 384, w and h at SP+16..24. L5 then resets counter +134 and advances
            // the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            p.WriteU32(c.SP + 16u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            p.WriteU32(c.SP + 20u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            p.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149243892u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
L4:
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 28652u);
            if (c.A1 != 0)
            {
                c.A2 = 0u;
                for (;;)
                {
                    Interrupts.Poll(c, m);
                    // Node 0 sets +34 and +46 to its +10 plus (h+8)*counter/8, and writes byte +18
                    // minus 16 to +18 and +6. Other nodes set +10 and +22 to their +34 minus the
                    // same amount, and write byte +41 minus 16 to +41 and +29. E.g. h = 40 and
                    // counter 3 give 48*3/8 = 18.
                    if (c.A2 == 0)
                    {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            long product = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        // A negative product gets 7 added before the arithmetic shift, so the
                        // divide by 8 rounds toward zero like C signed division. Both branches are
                        // otherwise identical.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = p.ReadU16(c.A1 + 10u);
                            c.A0 = p.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = c.V0 >> 3;
                            c.V1 = p.ReadU16(c.A1 + 10u);
                            c.A0 = p.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        }
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.S0 + 130u);
                        c.V1 = p.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            long product = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = p.ReadU16(c.A1 + 34u);
                            c.A0 = p.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = c.V0 >> 3;
                            c.V1 = p.ReadU16(c.A1 + 34u);
                            c.A0 = p.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                    }
                    c.A1 = p.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Only when the counter reaches 8 does control fall into L5, which clears the counter
            // and advances the step; before that the call just returns.
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L8;
            }
L5:
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
L6:
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
L7:
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = p.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = p.ReadU16(c.S0 + 134u);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149244248u;
                Dispatcher.Call(c, m, 2149228376u);
            }
        }
        else
        {
            c.V0 = c.V1 << 2;
        }
L8:
        c.RA = p.ReadU32(c.SP + 72u);
        c.S3 = p.ReadU32(c.SP + 68u);
        c.S2 = p.ReadU32(c.SP + 64u);
        c.S1 = p.ReadU32(c.SP + 60u);
        c.S0 = p.ReadU32(c.SP + 56u);
        c.SP += 80u;
    }
    /// <summary>
    /// Probes a list of (dx, dy) halfword pairs at A0, ended by the halfword 255, against halfwords
    /// +2 and +6 of the object whose address is stored at 2147942400-15432. dx is added when the
    /// low byte of A1 is nonzero and subtracted when it is zero. Each pair calls the function
    /// stored at 2147745792-14404 with A0 = x, A1 = y, A2 = a buffer at SP+16 and A3 = 0. Bit 0 of
    /// that buffer's word is shifted into a mask, and the mask's low 8 bits are returned in V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_rare(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // 88-byte frame: S0–S2 and RA are saved at SP+72..84, and SP+16 is the buffer the called
        // function fills.
        c.SP -= 88u;
        p.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 76u, c.S1);
        c.S1 = 0u;
        p.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        p.WriteU32(c.SP + 84u, c.RA);
        // Control enters at the terminator test, so an empty list makes no calls and returns 0.
        goto L2;
L0:
        Interrupts.Poll(c, m);
        // The mask shifts left before each pair's bit is ORed in, so the first pair ends in the
        // highest bit. E.g. two pairs that both hit give 0b11; a hit on the first only gives 0b10.
        if (c.V0 == 0)
        {
            c.S1 = c.S1 << 1;
            goto L1;
        }
        c.S1 = c.S1 << 1;
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.V0 = p.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 + c.A0;
        goto L3;
L1:
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.V1 = p.ReadU16(c.S0);
        c.V0 = p.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;
L3:
        c.A0 = c.V0;
        // x and y are cut to 16 bits and sign-extended before the call, so sums that wrap become
        // values in −32768..32767.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        c.A2 = c.SP + 16u;
        c.A1 = p.ReadU16(c.V0 + 6u);
        c.V0 = p.ReadU16(c.S0);
        c.A3 = 0u;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149244444u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.S0 = c.S0 + 2u;
        }
        else
        {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
L2:
        c.V1 = (uint)(short)p.ReadU16(c.S0);
        c.A0 = p.ReadU16(c.S0);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 255u;
            goto L0;
        }
        c.V0 = c.S2 & 255u;
        // Only the low 8 bits of the mask are returned, so with more than eight pairs the earliest
        // results are dropped.
        c.V0 = c.S1 & 255u;
        c.RA = p.ReadU32(c.SP + 84u);
        c.S2 = p.ReadU32(c.SP + 80u);
        c.S1 = p.ReadU32(c.SP + 76u);
        c.S0 = p.ReadU32(c.SP + 72u);
        c.SP += 88u;
    }
    /// <summary>
    /// On step 0 it initialises from data at 2149056512+1864 and copies halfword +38 of the record
    /// pointed to by +128 into +140. On steps 0 and 1 it copies that record's +2 and +6 into its
    /// own and tries to spawn a child every sixth call. It calls the fixed routine at 2149228376 on
    /// itself once the pointed-to record's +38 differs from the saved copy. Other steps return at
    /// once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_rare(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 32u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 20u, c.S1);
        c.V1 = p.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1864u;
        c.RA = 2149244588u;
        InitializeEntity_rare(c, m);
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 38u);
        p.WriteU16(c.S0 + 140u, (ushort)c.V0);
L0:
        c.V0 = p.ReadU8(c.S0 + 124u);
        c.V1 = c.V0 + 1u;
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 != 0)
        {
            p.WriteU8(c.S0 + 124u, (byte)c.V1);
        }
        else
        {
            p.WriteU8(c.S0 + 124u, (byte)c.V1);
            // AllocEntity_rare gets the bounds A0 and A0+6016; a zero V0 means no child, and its
            // setup is skipped.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149244648u;
            AllocEntity_rare(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0u)
            {
                // The routine at 2149225004 is called with 2, the parent and the child. The child
                // then gets halfword 2 at +38, the address 2149253120-15892 at +40 and the
                // parent's +48 value.
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149244672u;
                Dispatcher.Call(c, m, 2149225004u);
                c.V0 = 2u;
                p.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 15892u;
                p.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 48u);
                p.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            else
            {
                c.A0 = 2u;
            }
            p.WriteU8(c.S0 + 124u, (byte)0);
        }
        // The position copy and the end check run on every step-0 or step-1 call. The end check
        // compares the followed record's current +38 with the value saved at +140 during setup.
        c.V0 = p.ReadU32(c.S0 + 128u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        c.V0 = p.ReadU16(c.V0 + 2u);
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.V1 + 6u);
        c.V1 = p.ReadU32(c.S0 + 128u);
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.V1 + 38u);
        c.V0 = p.ReadU16(c.S0 + 140u);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149244768u;
            Dispatcher.Call(c, m, 2149228376u);
        }
L1:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
}
