/*
 * Runs one update of an entity, choosing a handler through a jump table indexed by the halfword
 * step at offset 44 of the entity passed in A0. The handlers that work on S0 do the following in
 * turn: read a record's two size bytes, build a sprite and a frame of nodes in the record's linked
 * list, render the record's byte string with BlitChar_lib into a buffer uploaded by LoadTPage,
 * open the frame over eight calls, and count down to DestroyEntity_lib. The handlers from L9 on
 * work on the entity held in S1. They animate it, set the sign of its word at 8, spawn child
 * entities when a random check passes, and change step through SetStep_lib. Most of their paths
 * end in the shared field update at L18. State carries between calls only in entity fields such as
 * 44, 46, 100, 124, 128, 130, 132 and 134.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_lib_Impl(CpuContext c, IMemory m)
    {
        // ps is the same memory object as m, cast so the typed read and write helpers can be used.
        PSMemory ps = (PSMemory)m;
        // The 80-byte frame keeps RA and S0 to S3 at SP+56 to SP+72, and leaves SP+16 to SP+47 for
        // stack arguments, a rectangle and a running value passed by address.
        c.SP = c.SP - 80u;
        ps.WriteU32(c.SP + 56u, c.S0);
        // S0 keeps the entity address for the handlers up to L8, because A0 is reused as an
        // argument for every call.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 72u, c.RA);
        ps.WriteU32(c.SP + 68u, c.S3);
        ps.WriteU32(c.SP + 64u, c.S2);
        ps.WriteU32(c.SP + 60u, c.S1);
        c.V1 = ps.ReadU16(c.S0 + 44u);
        // Only steps 0 to 4 are looked up in the table; a step of 5 or more skips every handler
        // and goes straight to the register restore at L8.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is four bytes, so step 3 reads the word 12 bytes past the table
            // start; the entry is a code address that is matched against the handler addresses
            // below.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 9572u);
            var switch1Target = c.V0;
            // The comparisons split the address range in halves first, so each lookup needs only a
            // few equality tests.
            if (switch1Target <= 2149355432u)
            {
                if (switch1Target <= 2149352860u)
                {
                    if (switch1Target == 2149352156u)
                    {
                        goto L0;
                    }
                    if (switch1Target == 2149352384u)
                    {
                        goto L1;
                    }
                    if (switch1Target == 2149352860u)
                    {
                        goto L3;
                    }
                }
                else if (switch1Target <= 2149353336u)
                {
                    if (switch1Target == 2149353076u)
                    {
                        goto L4;
                    }
                    if (switch1Target == 2149353336u)
                    {
                        goto L7;
                    }
                }
                else
                {
                    if (switch1Target == 2149355384u)
                    {
                        goto L9;
                    }
                    if (switch1Target == 2149355432u)
                    {
                        goto L10;
                    }
                }
            }
            else if (switch1Target <= 2149356028u)
            {
                if (switch1Target == 2149355468u)
                {
                    goto L11;
                }
                if (switch1Target == 2149355788u)
                {
                    goto L12;
                }
                if (switch1Target == 2149356028u)
                {
                    goto L13;
                }
            }
            else if (switch1Target <= 2149356248u)
            {
                if (switch1Target == 2149356108u)
                {
                    goto L15;
                }
                if (switch1Target == 2149356248u)
                {
                    goto L16;
                }
            }
            else
            {
                if (switch1Target == 2149356936u)
                {
                    goto L17;
                }
                if (switch1Target == 2149357052u)
                {
                    goto L18;
                }
            }
            // An entry that matches none of the handlers here is passed to the dispatcher as a
            // call target, and this method returns right after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Handler L0 prepares the entity, gets a record index from a function pointer, and
            // reads the two size bytes at the start of the record's byte data.
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2060u;
            c.RA = 2149352172u;
            InitializeEntity_lib(c, m);
            // Bit 16 of the flag word at 52 is set and bit 27 is flipped, whatever its state was
            // before.
            c.V1 = 65536u;
            c.V0 = ps.ReadU32(c.S0 + 52u);
            c.A0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            // A zero halfword at 48 is replaced by 96; handler L7 later uses that field as its
            // limit.
            if (c.A0 != 0u)
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = 4u;
            // The callee is read from a pointer at a fixed global address and called with A0 = 4
            // and A1 = 3; its result is used as a record index.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149352236u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Shifting left by 16 and then arithmetically right by 16 sign-extends the low
            // halfword, so a returned 65535 compares equal to -1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A result of -1 sets the step at 44 to zero and leaves, so the same setup runs again
            // on the next call.
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                ps.WriteU16(c.S0 + 44u, (ushort)0);
                goto L8;
            }
            // The shift-and-add chain multiplies the index by 52. For index 2, V0 goes 4, 6, 24,
            // 26, 104, and the record address is that product plus a fixed base.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The index is kept at 100 so later handlers can rebuild the same record address
            // without calling the function again.
            ps.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            // The walk starts at the record itself and follows the link word at offset 0 of each
            // node until it is null, writing 8 into the halfword at 50 of every node visited; a
            // zero address visits none.
            if (c.A1 == 0u)
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = ps.ReadU32(c.A1);
                }
                while (c.A1 != 0u);
            }
            // The word at 124 is a byte pointer set before this handler runs. Its first byte
            // becomes the size at 128 and its second the size at 130, then the pointer moves past
            // both so it addresses the string drawn in L3.
            c.A0 = ps.ReadU32(c.S0 + 124u);
            c.V0 = ps.ReadU8(c.A0);
            ps.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0 + 124u);
            c.V1 = ps.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            ps.WriteU32(c.S0 + 124u, c.V0);
            ps.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
            // Handler L1 clears an area 64 wide at y = 384 with the height at 130, then lays out
            // the record's nodes around the entity position held in the halfwords at 2 and 6.
            L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            ps.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            ps.WriteU16(c.SP + 32u, (ushort)0);
            ps.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            ps.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149352432u;
            SoTN_main.ClearImage(c, m);
            // The record address is rebuilt from the index at 100, using the same multiply by 52
            // as L0.
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                // A2 counts the nodes visited. Node 0 gets the centred sprite layout, and every
                // later node gets one edge of a frame around it.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Only node 0 takes the else branch; it jumps straight to L2 and skips the
                    // frame layout below.
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        // Node 0 is centred on the entity. With 128 at offset 2 and a size of 96
                        // at 128, its x at 8 is 128 - 48 = 80; its y at 10 is the halfword at 6
                        // minus half the size at 130.
                        c.V0 = 6u;
                        ps.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        ps.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 128u);
                        c.V1 = ps.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ps.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = ps.ReadU16(c.S0 + 130u);
                        c.V1 = ps.ReadU16(c.S0 + 6u);
                        ps.WriteU8(c.A1 + 12u, (byte)0);
                        ps.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ps.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        // The low bytes of the two sizes go to offsets 24 and 25, and the
                        // halfwords at 14, 38 and 50 receive 417, 509 and 8.
                        c.V0 = ps.ReadU8(c.S0 + 128u);
                        ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = ps.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        ps.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        ps.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        ps.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    // Frame nodes reach 4 units past the sprite. With x = 128 and size 96, the
                    // corners at 8 and 32 get 128 - 48 - 4 = 76, and those at 20 and 44 get 128 +
                    // 48 + 4 = 180.
                    ps.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = ps.ReadU16(c.S0 + 128u);
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = ps.ReadU16(c.S0 + 128u);
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    // The twelve bytes at 4 to 6, 16 to 18, 28 to 30 and 40 to 42 are zeroed
                    // first; the branch below then writes 128 into one byte of each group of
                    // three.
                    ps.WriteU8(c.A1 + 40u, (byte)0);
                    ps.WriteU8(c.A1 + 28u, (byte)0);
                    ps.WriteU8(c.A1 + 16u, (byte)0);
                    ps.WriteU8(c.A1 + 4u, (byte)0);
                    ps.WriteU8(c.A1 + 41u, (byte)0);
                    ps.WriteU8(c.A1 + 29u, (byte)0);
                    ps.WriteU8(c.A1 + 17u, (byte)0);
                    ps.WriteU8(c.A1 + 5u, (byte)0);
                    ps.WriteU8(c.A1 + 42u, (byte)0);
                    ps.WriteU8(c.A1 + 30u, (byte)0);
                    ps.WriteU8(c.A1 + 18u, (byte)0);
                    ps.WriteU8(c.A1 + 6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Node 1 takes the smaller y (the position at 6 minus half of 130, minus 4)
                    // and marks the bytes at 6, 18, 30 and 42. Every later node takes the larger y
                    // (plus half, plus 4) and marks the bytes at 5, 17, 29 and 41.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = ps.ReadU16(c.S0 + 130u);
                        c.V0 = ps.ReadU16(c.S0 + 6u);
                        ps.WriteU8(c.A1 + 42u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 30u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 18u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = ps.ReadU16(c.S0 + 130u);
                        c.V0 = ps.ReadU16(c.S0 + 6u);
                        ps.WriteU8(c.A1 + 41u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 29u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 17u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    // All four corners share that one y, so each frame node starts with zero
                    // height; handler L4 opens it.
                    ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    ps.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    // The next node comes from the link word at offset 0, and a null link ends the
                    // walk.
                    L2:
                    c.A1 = ps.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }

                c.A2 = c.A2 + 1u;
            }

            // The step at 44 advances by one through the shared store at L6.
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
            // Handler L3 zeroes a scratch buffer and renders the byte string at 124 into it, then
            // hands the buffer to LoadTPage.
            L3:
            c.V0 = ps.ReadU16(c.S0 + 128u);
            c.V1 = ps.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            // The buffer length is half the size at 128 times the size at 130, as a signed product
            // with only the low word used. Sizes 96 and 32 give 48 * 32 = 1536 bytes.
            long longResult = (long)(int)(c.V0) * (long)(int)(c.V1);
            c.LO = (uint)longResult;
            c.HI = (uint)(longResult >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = ps.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            // A product of zero or less leaves the buffer untouched. Otherwise the loop clears one
            // byte per pass from S2 onward and recomputes the product each pass.
            if ((int)(c.V0) <= 0)
            {
                ps.WriteU16(c.SP + 40u, (ushort)0);
            }
            else
            {
                ps.WriteU16(c.SP + 40u, (ushort)0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ps.WriteU8(c.S1, (byte)0);
                    c.V0 = ps.ReadU16(c.S0 + 128u);
                    c.V1 = ps.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long longResult1 = (long)(int)(c.V0) * (long)(int)(c.V1);
                    c.LO = (uint)longResult1;
                    c.HI = (uint)(longResult1 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)(c.A2) < (int)(c.V0) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.S1 = c.S1 + 1u;
                }

                c.S1 = c.S1 + 1u;
            }

            // S1 is the write position, and the halfword at SP+40 is a running value BlitChar_lib
            // gets by address. S3 holds the line-break byte value 1.
            c.S1 = c.S2;
            c.S3 = 1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0);
                // A zero byte ends the string.
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                else
                {
                    c.A1 = 0u;
                    // Byte 1 is consumed without drawing. The write position becomes S2 plus eight
                    // times the size at 128 (S2 + 768 for size 96), and the value at SP+40 is
                    // reset to zero.
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = ps.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        ps.WriteU16(c.SP + 40u, (ushort)0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                }

                // Every other byte goes to BlitChar_lib with the string pointer in A0, SP+40 in
                // A1, the write position in A2 and half the size at 128 in A3. Its return value
                // becomes the string pointer for the next pass.
                c.A3 = ps.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149353020u;
                BlitChar_lib(c, m);
                c.A0 = c.V0;
            }

            // LoadTPage gets the buffer in A0 and zero in A1 to A3. It gets 384, the size at 128
            // and the size at 130 in the stack argument slots at SP+16, SP+20 and SP+24.
            c.A0 = c.S2;
            c.V0 = 384u;
            ps.WriteU32(c.SP + 16u, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            ps.WriteU32(c.SP + 20u, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            ps.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149353068u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            // Handler L4 raises the counter at 134 and moves the frame edges apart a little more
            // on each call. Unlike L1, it starts from the node whose address is stored in the
            // record's first word.
            L4:
            c.V0 = ps.ReadU16(c.S0 + 134u);
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = ps.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The first node visited sets its halfwords at 34 and 46 to its halfword at 10
                    // plus (size at 130 + 8) * counter / 8, and lowers its bytes at 6 and 18 by
                    // 16. With size 32 and counter 3 that offset is 40 * 3 / 8 = 15.
                    if (c.A2 == 0u)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 130u);
                        c.V1 = ps.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long longResult2 = (long)(int)(c.V0) * (long)(int)(c.V1);
                        c.LO = (uint)longResult2;
                        c.HI = (uint)(longResult2 >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes the division by 8 round
                        // toward zero when the product is negative.
                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }

                        c.V0 = (uint)((int)(c.V0) >> 3);
                        c.V1 = ps.ReadU16(c.A1 + 10u);
                        c.A0 = ps.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        ps.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        ps.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        ps.WriteU8(c.A1 + 18u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        // Every later node sets its halfwords at 10 and 22 to its halfword at 34
                        // minus the same offset, and lowers its bytes at 29 and 41 by 16.
                        c.V0 = ps.ReadU16(c.S0 + 130u);
                        c.V1 = ps.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long longResult3 = (long)(int)(c.V0) * (long)(int)(c.V1);
                        c.LO = (uint)longResult3;
                        c.HI = (uint)(longResult3 >> 32);
                        c.V0 = c.LO;
                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }

                        c.V0 = (uint)((int)(c.V0) >> 3);
                        c.V1 = ps.ReadU16(c.A1 + 34u);
                        c.A0 = ps.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        ps.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        ps.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        ps.WriteU8(c.A1 + 41u, (byte)c.A0);
                        ps.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }

                    c.A1 = ps.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }

                    c.A2 = c.A2 + 1u;
                }

                c.A2 = c.A2 + 1u;
            }

            // Once the counter reaches 8, L5 clears it and advances the step; before that the
            // handler leaves through L8.
            c.V1 = ps.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L8;
            }

            L5:
            c.V0 = ps.ReadU16(c.S0 + 44u);
            ps.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
            L6:
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
            // Handler L7 clears a record halfword, counts calls in 134, and destroys the entity
            // once the count passes the limit at 48. With the default 96 and a count cleared by
            // L5, that is the 97th call.
            L7:
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            // 28702 is 50 past the record base, so this clears the record's halfword at 50, the
            // field L0 set to 8.
            ps.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = ps.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S0 + 134u);
            c.V0 = ps.ReadU16(c.S0 + 48u);
            // The compare is unsigned, so destruction happens on the first call where the count is
            // strictly greater than the limit.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149353424u;
                DestroyEntity_lib(c, m);
            }
        }

        // Common exit for the handlers above: restores RA and S0 to S3 from the 80-byte frame and
        // releases it.
        L8:
        c.RA = ps.ReadU32(c.SP + 72u);
        c.S3 = ps.ReadU32(c.SP + 68u);
        c.S2 = ps.ReadU32(c.SP + 64u);
        c.S1 = ps.ReadU32(c.SP + 60u);
        c.S0 = ps.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
        return;
        // Handler L9, and each handler after it, use S1 as the entity. L9 initializes it from a
        // fixed address in A0, writes 1 and 4 to the halfwords at 16 and 18, and selects step 2.
        L9:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2156u;
        c.RA = 2149355400u;
        InitializeEntity_lib(c, m);
        c.A0 = 2u;
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 4u;
        ps.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.RA = 2149355424u;
        SetStep_lib(c, m);
        goto L18;
        // Handler L10 moves to step 1 through L14 when bit 0 of UnkCollisionFunc3_lib's result is
        // set; otherwise only the shared update at L18 runs.
        L10:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10004u;
        c.RA = 2149355448u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            goto L14;
        }

        goto L18;
        // Handler L11: on the first call, while the halfword at 46 is zero, the countdown at 128
        // starts at 128 and 46 is raised so this setup is skipped afterwards.
        L11:
        c.V0 = ps.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            c.V1 = 128u;
        }
        else
        {
            c.V1 = 128u;
            c.V0 = ps.ReadU16(c.S1 + 46u);
            ps.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10028u;
        c.A1 = c.S1;
        c.RA = 2149355516u;
        AnimateEntity_lib(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10020u;
        c.RA = 2149355532u;
        UnkCollisionFunc2_lib(c, m);
        // The word at 8 follows the flag at 20: a nonzero flag gives +24576, and zero gives
        // 4294942720, which is -24576 as a signed word.
        c.V0 = ps.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = 24576u;
        }
        else
        {
            c.V0 = 24576u;
            c.V0 = 4294942720u;
        }

        ps.WriteU32(c.S1 + 8u, c.V0);
        // The countdown is tested on its low 16 bits. At zero it reloads 128 and the flag at 20
        // flips, so the sign of the word at 8 reverses every 128 calls.
        c.V0 = ps.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.V1 = 128u;
        }
        else
        {
            c.V1 = 128u;
            c.V0 = ps.ReadU16(c.S1 + 20u);
            ps.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 ^ 1u;
            ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }

        c.RA = 2149355608u;
        Random_lib(c, m);
        // A child spawns only when the low six bits of Random_lib's result are all zero: 128
        // passes, since 128 & 63 = 0, but 129 does not.
        c.V0 = c.V0 & 63u;
        if (c.V0 == 0u)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149355636u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            // If AllocEntity_lib returns null, nothing spawns. Otherwise
            // CreateEntityFromEntity_lib fills the child from this entity with kind 29, and the
            // child moves 16 along its halfword at 2, toward the side the flag at 20 selects, and
            // 12 along its halfword at 6.
            if (c.S0 == 0u)
            {
                c.A0 = 29u;
            }
            else
            {
                c.A0 = 29u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149355660u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = ps.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 16u;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 16u;
                }

                ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 12u;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
        }

        c.RA = 2149355728u;
        // The function at this fixed address is called, and bit 0 of its result is compared with a
        // halfword at a fixed global address; only a match goes on to the distance test.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329316u);
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 13292u);
        c.S0 = c.V0 & 1u;
        if (c.V1 != c.S0)
        {
            goto L18;
        }

        c.RA = 2149355756u;
        GetDistanceToPlayerX_lib(c, m);
        // A signed distance below 128 from GetDistanceToPlayerX_lib stores the inverse of that bit
        // in the flag at 20 and selects step 3; at 128 or more the inverted value is computed but
        // not stored.
        c.V0 = (uint)((int)(c.V0) < 128 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.S0 ^ 1u;
            goto L18;
        }

        c.V0 = c.S0 ^ 1u;
        ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.A0 = 3u;
        c.RA = 2149355780u;
        SetStep_lib(c, m);
        goto L18;
        // Handler L12: whenever AnimateEntity_lib returns zero, the flag at 20 is reloaded from
        // the inverse of bit 0 of the fixed-address function's result.
        L12:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10172u;
        c.A1 = c.S1;
        c.RA = 2149355804u;
        AnimateEntity_lib(c, m);
        if (c.V0 == 0u)
        {
            c.RA = 2149355820u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329316u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10020u;
        c.RA = 2149355848u;
        UnkCollisionFunc2_lib(c, m);
        // The word at 8 becomes +49152 for a nonzero flag and -49152 otherwise, since 4294901760
        // OR 16384 equals 2^32 - 49152.
        c.V0 = ps.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = 49152u;
        }
        else
        {
            c.V0 = 49152u;
            c.V0 = 4294901760u;
            c.V0 = c.V0 | 16384u;
        }

        ps.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149355880u;
        Random_lib(c, m);
        c.V0 = c.V0 & 63u;
        // Same random spawn check as L11, but the child moves 18 instead of 16 along its halfword
        // at 2.
        if (c.V0 == 0u)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149355908u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 29u;
            }
            else
            {
                c.A0 = 29u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149355932u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = ps.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 18u;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 18u;
                }

                ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 12u;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
        }

        c.RA = 2149356000u;
        GetDistanceToPlayerX_lib(c, m);
        // A signed distance below 40 selects step 4; any larger distance keeps this step.
        c.V0 = (uint)((int)(c.V0) < 40 ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L18;
        }

        c.A0 = 4u;
        c.RA = 2149356020u;
        SetStep_lib(c, m);
        goto L18;
        // Handler L13 keeps the animation result in S0. When bit 7 of it is set and the halfword
        // at 80 equals 10, PlaySfxPositional_lib is called with 1547.
        L13:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10044u;
        c.A1 = c.S1;
        c.RA = 2149356044u;
        AnimateEntity_lib(c, m);
        c.S0 = c.V0;
        c.V0 = c.S0 & 128u;
        if (c.V0 == 0u)
        {
            c.V0 = 10u;
        }
        else
        {
            c.V0 = 10u;
            c.V1 = ps.ReadU16(c.S1 + 80u);
            if (c.V1 == c.V0)
            {
                c.A0 = 1547u;
                c.RA = 2149356084u;
                PlaySfxPositional_lib(c, m);
            }
        }

        // A nonzero animation result keeps this step; zero falls into L14, which selects step 1.
        if (c.S0 != 0u)
        {
            goto L18;
        }

        L14:
        c.A0 = 1u;
        c.RA = 2149356100u;
        SetStep_lib(c, m);
        goto L18;
        // Handler L15: on the first call it spawns a kind-30 child whose flag at 20 is bit 0 of
        // the fixed-address function's result. It raises 46 even when allocation fails, so this
        // runs once.
        L15:
        c.V0 = ps.ReadU16(c.S1 + 46u);
        if (c.V0 == 0u)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149356140u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 30u;
            }
            else
            {
                c.A0 = 30u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149356164u;
                CreateEntityFromEntity_lib(c, m);
                c.RA = 2149356172u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329316u);
                c.V0 = c.V0 & 1u;
                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }

            c.V0 = ps.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10080u;
        c.A1 = c.S1;
        c.RA = 2149356212u;
        AnimateEntity_lib(c, m);
        // When AnimateEntity_lib returns zero, the entity returns to step 1 and 46 is raised once
        // more.
        if (c.V0 != 0u)
        {
            goto L18;
        }

        c.A0 = 1u;
        c.RA = 2149356228u;
        SetStep_lib(c, m);
        c.V0 = ps.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L18;
        // Handler L16: on the first call it gets a record index from the same global function
        // pointer as L0, this time with A1 = 20.
        L16:
        c.V0 = ps.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            c.A0 = 4u;
        }
        else
        {
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 20u;
            c.RA = 2149356284u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // An index of -1 destroys the entity and leaves through L20, skipping the shared
            // update at L18.
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149356312u;
                DestroyEntity_lib(c, m);
                goto L20;
            }

            // Otherwise the record address, base + 52 * index, goes to 124 and the index to 100.
            // Bit 23 is set in the flag word at 52, and 46 is raised so this block runs only once.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.S1 + 46u);
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            ps.WriteU32(c.S1 + 100u, c.A1);
            ps.WriteU32(c.S1 + 124u, c.S0);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            ps.WriteU16(c.S1 + 46u, (ushort)c.A0);
        }

        // While the halfword at 80 is below 13, the countdown at 128 is held at zero. Whenever the
        // low three bits of a global word are zero, sound 1865 plays and a kind-30 child spawns,
        // moved 4 along its halfword at 2 against the flag at 20 and 4 along its halfword at 6.
        c.V0 = ps.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u)
            {
                c.A0 = 1865u;
                c.RA = 2149356436u;
                PlaySfxPositional_lib(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149356452u;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 30u;
                }
                else
                {
                    c.A0 = 30u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149356476u;
                    CreateEntityFromEntity_lib(c, m);
                    c.V0 = ps.ReadU8(c.S1 + 132u);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V0 = ps.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 4u;
                    }

                    ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 4u;
                    ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }

                // The byte at 132 toggles after each spawn attempt, so successive children get
                // alternating values for their flag at 20.
                c.V0 = ps.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 ^ 1u;
                ps.WriteU8(c.S1 + 132u, (byte)c.V0);
            }

            ps.WriteU16(c.S1 + 128u, (ushort)0);
        }
        else
        {
            // From 13 on, 128 counts up each call, and 1865 plays when it was zero as a signed
            // halfword. When the global word's low two bits are zero, FindFirstUnkPrim2_lib
            // searches the list at 124 with A1 = 2.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 128u);
            if (c.V0 == 0u)
            {
                c.A0 = 1865u;
                c.RA = 2149356596u;
                PlaySfxPositional_lib(c, m);
            }

            c.V0 = ps.ReadU16(c.S1 + 128u);
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 13928u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 & 3u;
            if (c.V1 != 0u)
            {
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.A0 = ps.ReadU32(c.S1 + 124u);
                c.A1 = 2u;
                c.RA = 2149356636u;
                FindFirstUnkPrim2_lib(c, m);
                c.S0 = c.V0;
                // A found node goes to UnkPolyFunc2_lib, then the byte at 132 is written at offset
                // 40 of the node its link word points to. The byte at 132 toggles whether or not a
                // node was found.
                if (c.S0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149356656u;
                    UnkPolyFunc2_lib(c, m);
                    c.V1 = ps.ReadU32(c.S0);
                    c.V0 = ps.ReadU8(c.S1 + 132u);
                    ps.WriteU8(c.V1 + 40u, (byte)c.V0);
                }

                c.V0 = ps.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 ^ 1u;
                ps.WriteU8(c.S1 + 132u, (byte)c.V0);
            }
        }

        // While bit 23 of the flag word is set, every node in the list at 124 whose byte at 43 has
        // bit 3 set is passed to func_801C53AC_lib.
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            c.S0 = ps.ReadU32(c.S1 + 124u);
            if (c.S0 != 0u)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU8(c.S0 + 43u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149356752u;
                        func_801C53AC_lib(c, m);
                    }

                    c.S0 = ps.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10100u;
        c.A1 = c.S1;
        c.RA = 2149356784u;
        AnimateEntity_lib(c, m);
        // A nonzero animation result keeps this step. Zero spawns a kind-2 child with 2 in its
        // halfword at 48, moved 16 along its halfword at 6 and 8 along its halfword at 2 against
        // the flag at 20.
        if (c.V0 != 0u)
        {
            goto L18;
        }

        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149356808u;
        AllocEntity_lib(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149356832u;
            CreateEntityFromEntity_lib(c, m);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            ps.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 + 16u;
            ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - 8u;
            }
            else
            {
                c.V0 = ps.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 8u;
            }

            ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
        }

        // After the spawn attempt, the countdown at 128 is set to 64, the halfword at 86 is
        // cleared, PlaySfxPositional_lib gets 1683, and the step at 44 advances.
        c.A0 = 1683u;
        c.V0 = 64u;
        ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
        ps.WriteU16(c.S1 + 86u, (ushort)0);
        c.RA = 2149356916u;
        PlaySfxPositional_lib(c, m);
        c.V0 = ps.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L18;
        // Handler L17 repeats the node walk for bit 3 of byte 43. It then counts 128 down and
        // destroys the entity when the low 16 bits reach zero; from 64, that is the 64th call.
        L17:
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            c.S0 = ps.ReadU32(c.S1 + 124u);
            if (c.S0 != 0u)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU8(c.S0 + 43u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149357000u;
                        func_801C53AC_lib(c, m);
                    }

                    c.S0 = ps.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }
        }

        c.V0 = ps.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 2149357052u;
            DestroyEntity_lib(c, m);
        }

        // Shared update. Subtracting 11 wraps every value below 11 to a large unsigned number, so
        // only 11 or 12 at offset 86 pass the test below 2; 10 becomes 4294967295 and fails.
        L18:
        c.V0 = ps.ReadU16(c.S1 + 86u);
        c.V0 = c.V0 - 11u;
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 18u;
        }
        else
        {
            c.V0 = 18u;
            ps.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 12u;
            ps.WriteU8(c.S1 + 71u, (byte)c.V0);
            // V0 still holds -12 when L19 stores it, so on this path the halfwords at 16 and 18
            // both receive -12, after 18 and 12 went to the bytes at 70 and 71.
            c.V0 = 4294967284u;
            ps.WriteU16(c.S1 + 16u, (ushort)c.V0);
            goto L19;
        }

        // Every other value of offset 86 writes 4 and 22 to the bytes at 70 and 71, and 1 and 4 to
        // the halfwords at 16 and 18.
        c.V0 = 4u;
        ps.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 22u;
        ps.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 4u;
        L19:
        ps.WriteU16(c.S1 + 18u, (ushort)c.V0);
        // Restores RA, S1 and S0 from SP+24, SP+20 and SP+16, and releases 32 bytes of stack.
        L20:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
