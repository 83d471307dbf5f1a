/*
 * Implements three entity routines that run on an emulated CPU register context and its memory.
 * Each routine gets the entity address in A0 and keeps it in a saved S register. When the halfword
 * at entity+44 is zero, it calls InitializeEntity_rcat and fills entity fields from constant
 * tables indexed by the parameter halfword at entity+48. On every call it then works on per-frame
 * state through shared helpers such as AnimateEntity_rcat, AllocEntity_rcat and
 * DestroyEntity_rcat. Each method lowers SP, stores RA and the S registers it uses, and reloads
 * them from the same slots before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    /// <summary>
    /// Chooses a 20-byte record by the parameter halfword at offset 48 from the table at 2149056512
    /// + 4332. On the first run it copies the record's fields into the entity; on every run it
    /// passes the record's word at +16 to AnimateEntity_rcat.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCAT_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        PSMemory memory = (PSMemory)m;
        // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24; the epilogue reloads these
        // same slots.
        c.SP =  c.SP - 32u;
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 =  c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V1 = memory.ReadU16(c.S1 + 48u);
        c.A0 = memory.ReadU16(c.S1 + 44u);
        // The record offset is params * 20, built from shifts: (p<<2)+p gives 5p, then <<2 gives
        // 20p. For p = 3 the offset is 60, so S0 points at 2149056512 + 4392.
        c.V0 = c.V1 << 2;
        c.V0 =  c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 =  c.V1 + 4332u;
        // Both branches set S0. The zero branch sets it before InitializeEntity_rcat so the record
        // address sits in a register this method saves and restores.
        if ( c.A0 != unchecked((uint)0)) 
        {
            c.S0 =  c.V0 + c.V1;
        }
        else
        {
            c.S0 =  c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 =  c.A0 + 4096u;
            c.RA = 2149251248u;
            InitializeEntity_rcat(c, m);
            // Halfwords at record offsets 0, 2, 4 and 6 go to entity offsets 84, 36, 90 and 22;
            // the bytes at 8 and 10 go to 25 and 24.
            c.V0 = memory.ReadU16(c.S0);
            memory.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 2u);
            memory.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 4u);
            memory.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 6u);
            memory.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = memory.ReadU8(c.S0 + 8u);
            memory.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.V0 = memory.ReadU8(c.S0 + 10u);
            memory.WriteU8(c.S1 + 24u, (byte)(c.V0));
            // A zero word at +12 leaves entity+52 as InitializeEntity_rcat left it.
            c.V0 = memory.ReadU32(c.S0 + 12u);
            if ( c.V0 != unchecked((uint)0)) 
            {
                memory.WriteU32(c.S1 + 52u, c.V0);
            }
        }
        
        // This runs on every call, with A0 = the word at record+16 and A1 = the entity.
        c.A0 = memory.ReadU32(c.S0 + 16u);
        c.A1 =  c.S1;
        c.RA = 2149251352u;
        AnimateEntity_rcat(c, m);
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP =  c.SP + 32u;
    }
    
    /// <summary>
    /// Writes four words at 2147942400 + 12480 to 12492 from tables keyed by the parameter halfword
    /// at entity+48. Depending on the parameter, the write happens while the halfword at +68 is
    /// nonzero, or once when bit 16 of the halfword at 2148073472 + 29840 is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCAT_EntityLockCamera(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP =  c.SP - 32u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 =  c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 = memory.ReadU16(c.S0 + 48u);
        c.V0 = memory.ReadU16(c.S0 + 44u);
        // Offset 109 is cleared on both paths.
        if ( c.V0 == unchecked((uint)0)) 
        {
            memory.WriteU8(c.S0 + 109u, (byte)(0));
        }
        else
        {
            memory.WriteU8(c.S0 + 109u, (byte)(0));
            c.V1 =  c.S1 & 65535u;
            // Parameters below 6 exit when the word at 2147942400 + 12480 is nonzero, and
            // otherwise go to L_CheckTouch. Exactly 6 goes to L_CheckButton, and above 6 goes
            // straight to L_CheckTouch. The signed compares act as unsigned here because the value
            // is masked to 16 bits.
            c.V0 = (uint)((int)c.V1 < (int)4u ? 1 : 0);
            if ( c.V0 != unchecked((uint)0)) 
            {
                c.V0 = (uint)((int)c.V1 < (int)6u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)6u ? 1 : 0);
                if ( c.V0 != unchecked((uint)0)) 
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    if ( c.V1 != c.V0) 
                    goto L_CheckTouch;
                    goto L_CheckButton;
                }
                
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 12480u);
                if ( c.V0 != unchecked((uint)0)) 
                goto L_Exit;
                goto L_CheckTouch;
                // Only parameter 6 reaches here. With the bit set, the word at 12480 is cleared,
                // 12488 gets 1280, offset 44 is incremented and the routine exits. With the bit
                // clear, control falls through to L_CheckTouch.
                L_CheckButton:
                c.V0 = 2148073472u;
                c.V0 = memory.ReadU16(c.V0 + 29840u);
                c.V0 =  c.V0 & 16u;
                if ( c.V0 == unchecked((uint)0)) 
                {
                    c.V0 = 1280u;
                }
                else
                {
                    c.V0 = 1280u;
                    c.At = 2147942400u;
                    memory.WriteU32(c.At + 12480u, (uint)(0u));
                    c.At = 2147942400u;
                    memory.WriteU32(c.At + 12488u, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 44u);
                    c.V0 =  c.V0 + 1u;
                    memory.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    goto L_Exit;
                }
            }
            
            // Nothing happens while the halfword at +68 is zero. Otherwise the routine at
            // 2149283544 is called, and its V0 result picks one of two groups of four entries.
            L_CheckTouch:
            c.V0 = memory.ReadU16(c.S0 + 68u);
            if ( c.V0 == unchecked((uint)0)) 
            goto L_Exit;
            c.RA = 2149251568u;
            Dispatcher.Call(c, m, 2149283544u);
            // The +124 flag, set on the first run, decides which result bit counts: bit 1 when the
            // flag is set, bit 0 when it is clear. Either way V1 ends up 0 or 4.
            c.V1 = memory.ReadU16(c.S0 + 124u);
            if ( c.V1 != unchecked((uint)0)) 
            {
                c.V0 =  c.V0 & 2u;
                c.V1 = c.V0 << 1;
            }
            else
            {
                c.V0 =  c.V0 & 1u;
                c.V1 = c.V0 << 2;
            }
            
            // The entry index is params * 8 + (0 or 4), and each entry is a halfword in the table
            // at 2149056512 + 4420. For params 2 with the bit set, the index is 20 and the byte
            // offset 40, so the reads start at +4460.
            c.V0 =  c.S1 << 3;
            c.S1 =  c.V1 + c.V0;
            c.V0 =  c.S1 & 65535u;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 =  c.V1 + 4420u;
            c.V0 =  c.V0 + c.V1;
            // The four halfwords are zero-extended into consecutive words at 12480, 12484, 12488
            // and 12492.
            c.V1 = memory.ReadU16(c.V0);
            c.V0 =  c.V0 + 2u;
            c.At = 2147942400u;
            memory.WriteU32(c.At + 12480u, c.V1);
            c.V1 = memory.ReadU16(c.V0);
            c.V0 =  c.V0 + 2u;
            c.At = 2147942400u;
            memory.WriteU32(c.At + 12484u, c.V1);
            c.V1 = memory.ReadU16(c.V0);
            c.At = 2147942400u;
            memory.WriteU32(c.At + 12488u, c.V1);
            c.V0 = memory.ReadU16(c.V0 + 2u);
            c.At = 2147942400u;
            memory.WriteU32(c.At + 12492u, c.V0);
            goto L_Exit;
        }
        
        // On the first run S1 still holds the parameter, which indexes two byte tables at +4404
        // and +4412.
        c.A0 = 2149056512u;
        c.A0 =  c.A0 + 4084u;
        c.RA = 2149251712u;
        InitializeEntity_rcat(c, m);
        c.V1 =  c.S1 & 65535u;
        c.At = 2149056512u;
        c.At =  c.At + c.V1;
        // The byte from +4412 becomes the +124 flag. When it is nonzero, offset 71 gets 16 and
        // offset 70 gets the +4404 byte. When it is zero the two swap: 70 gets 16 and 71 gets the
        // byte.
        c.V0 = memory.ReadU8(c.At + 4412u);
        if ( c.V0 == unchecked((uint)0)) 
        {
            memory.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        }
        else
        {
            memory.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.V1;
            c.V1 = memory.ReadU8(c.At + 4404u);
            c.V0 = 16u;
            memory.WriteU8(c.S0 + 71u, (byte)(c.V0));
            memory.WriteU8(c.S0 + 70u, (byte)(c.V1));
            goto L_Exit;
        }
        
        c.V0 = 16u;
        memory.WriteU8(c.S0 + 70u, (byte)(c.V0));
        c.At = 2149056512u;
        c.At =  c.At + c.V1;
        c.V0 = memory.ReadU8(c.At + 4404u);
        memory.WriteU8(c.S0 + 71u, (byte)(c.V0));
        L_Exit:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP =  c.SP + 32u;
    }
    
    /// <summary>
    /// Uses the top four parameter bits (params &gt;&gt; 12, range 0 to 15) as an index for
    /// per-index tables. It initializes and animates the entity. Once the halfword at +68 is
    /// nonzero, it spawns follow-up entities and either destroys itself or is replaced by an item
    /// drop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCAT_EntityBreakable(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The 40-byte frame holds S0, S1, S2, S3 and RA at +16 through +32.
        c.SP =  c.SP - 40u;
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 =  c.A0;
        memory.WriteU32(c.SP + 32u, c.RA);
        memory.WriteU32(c.SP + 28u, c.S3);
        memory.WriteU32(c.SP + 24u, c.S2);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V0 = memory.ReadU16(c.S1 + 48u);
        c.V1 = memory.ReadU16(c.S1 + 44u);
        if ( c.V1 != unchecked((uint)0)) 
        {
            // The index is kept in S0; for example, params 28672 gives index 7.
            c.S0 = c.V0 >> 12;
        }
        else
        {
            c.S0 = c.V0 >> 12;
            c.A0 = 2149056512u;
            c.A0 =  c.A0 + 4012u;
            c.RA = 2149251884u;
            InitializeEntity_rcat(c, m);
            c.A0 =  c.S0 & 65535u;
            // Offset 36 starts as the halfword at 2148073472 + 29704 minus 20. It is replaced by
            // the index's halfword from the table at +4772 only when that entry is nonzero.
            c.V0 = 2148073472u;
            c.V0 = memory.ReadU16(c.V0 + 29704u);
            // A0 indexes the byte tables, and A1 = A0 * 2 indexes the halfword tables.
            c.A1 = c.A0 << 1;
            c.V0 =  c.V0 - 20u;
            memory.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V0 = 2149056512u;
            c.V0 =  c.V0 + 4772u;
            c.V1 =  c.A1 + c.V0;
            c.V0 = memory.ReadU16(c.V1);
            if ( c.V0 != unchecked((uint)0)) 
            {
                c.V0 = memory.ReadU16(c.V1);
                memory.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            }
            
            // Bytes from +4760 and +4672 go to offsets 24 and 71. Halfwords from +4716, +4740,
            // +4696 and +4796 go to offsets 84, 90, 22 and 18.
            c.At = 2149056512u;
            c.At =  c.At + c.A0;
            c.V0 = memory.ReadU8(c.At + 4760u);
            memory.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.A0;
            c.V0 = memory.ReadU8(c.At + 4672u);
            memory.WriteU8(c.S1 + 71u, (byte)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.A1;
            c.V0 = memory.ReadU16(c.At + 4716u);
            memory.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.A1;
            c.V0 = memory.ReadU16(c.At + 4740u);
            memory.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.A1;
            c.V0 = memory.ReadU16(c.At + 4696u);
            memory.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At =  c.At + c.A1;
            c.V0 = memory.ReadU16(c.At + 4796u);
            memory.WriteU16(c.S1 + 18u, (ushort)(c.V0));
        }
        
        // On every call, index * 4 selects the animation word from +4632.
        c.S2 =  c.S0 & 65535u;
        c.V0 = c.S2 << 2;
        c.At = 2149056512u;
        c.At =  c.At + c.V0;
        c.A0 = memory.ReadU32(c.At + 4632u);
        c.A1 =  c.S1;
        c.RA = 2149252096u;
        AnimateEntity_rcat(c, m);
        // Nothing more happens while +68 is zero.
        c.V0 = memory.ReadU16(c.S1 + 68u);
        if ( c.V0 != unchecked((uint)0)) 
        {
            // S3 stays fixed as a base for the later allocation range, S3 - 12032 to S3 - 6016.
            // This first allocation uses S3 to S3 + 6016.
            c.S3 = 2148007936u;
            c.S3 =  c.S3 - 10152u;
            c.A0 =  c.S3;
            c.A1 =  c.S3 + 6016u;
            c.RA = 2149252132u;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            // A zero result means the first spawn is skipped, but handling continues. Otherwise
            // the new entity's parameter is the index's byte from +4684.
            if ( c.S0 == unchecked((uint)0)) 
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 =  c.S0;
                c.RA = 2149252152u;
                CreateEntityFromCurrentEntity_rcat(c, m);
                c.At = 2149056512u;
                c.At =  c.At + c.S2;
                c.V0 = memory.ReadU8(c.At + 4684u);
                memory.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            
            // Index 8 spawns with parameter 3, and indexes 7 and 9 spawn with the entity's own
            // parameter masked to its low 9 bits. Every other index goes to L_DropItem.
            c.V0 = 8u;
            if ( c.S2 == c.V0) 
            {
                c.V0 = (uint)((int)c.S2 < (int)9u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S2 < (int)9u ? 1 : 0);
                if ( c.V0 == unchecked((uint)0)) 
                {
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = 7u;
                    if ( c.S2 != c.V0) 
                    goto L_DropItem;
                    goto L_SpawnWithParams;
                }
                
                c.V0 = 9u;
                if ( c.S2 != c.V0) 
                goto L_DropItem;
                // For index 9, this makes an indirect call through the pointer stored at
                // 2147745792 - 14372 with argument 1565, then a second allocation from the other
                // range.
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14372u);
                c.A0 = 1565u;
                c.RA = 2149252240u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 =  c.S3 - 12032u;
                c.A1 =  c.S3 - 6016u;
                c.RA = 2149252252u;
                AllocEntity_rcat(c, m);
                c.S0 = c.V0;
                // If the allocation fails, the new entity is skipped, but the breakable is still
                // marked non-respawning and destroyed.
                if ( c.S0 == unchecked((uint)0)) 
                {
                    c.A0 = 12u;
                    goto L_Destroy;
                }
                
                c.A0 = 12u;
                c.A1 =  c.S1;
                c.A2 =  c.S0;
                c.RA = 2149252276u;
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = memory.ReadU16(c.S1 + 48u);
                c.V0 =  c.V0 & 511u;
                goto L_SetParams;
                // Index 7 follows the same steps as index 9.
                L_SpawnWithParams:
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14372u);
                c.A0 = 1565u;
                c.RA = 2149252308u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 =  c.S3 - 12032u;
                c.A1 =  c.S3 - 6016u;
                c.RA = 2149252320u;
                AllocEntity_rcat(c, m);
                c.S0 = c.V0;
                if ( c.S0 == unchecked((uint)0)) 
                {
                    c.A0 = 12u;
                    goto L_Destroy;
                }
                
                c.A0 = 12u;
                c.A1 =  c.S1;
                c.A2 =  c.S0;
                c.RA = 2149252344u;
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = memory.ReadU16(c.S1 + 48u);
                c.V0 =  c.V0 & 511u;
                goto L_SetParams;
            }
            
            // Index 8 makes the same call and allocation, but the spawned entity's parameter is
            // fixed at 3.
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14372u);
            c.A0 = 1565u;
            c.RA = 2149252376u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 =  c.S3 - 12032u;
            c.A1 =  c.S3 - 6016u;
            c.RA = 2149252388u;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            if ( c.S0 == unchecked((uint)0)) 
            {
                c.A0 = 12u;
                goto L_Destroy;
            }
            
            c.A0 = 12u;
            c.A1 =  c.S1;
            c.A2 =  c.S0;
            c.RA = 2149252412u;
            CreateEntityFromEntity_rcat(c, m);
            c.V0 = 3u;
            L_SetParams:
            memory.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            // PreventEntityFromRespawning_rcat runs before DestroyEntity_rcat, both on the entity
            // in S1.
            L_Destroy:
            c.A0 =  c.S1;
            c.RA = 2149252428u;
            PreventEntityFromRespawning_rcat(c, m);
            c.A0 =  c.S1;
            c.RA = 2149252436u;
            DestroyEntity_rcat(c, m);
            goto L_Exit;
            // Other indexes make the indirect call with 1562 instead of 1565, then call
            // ReplaceBreakableWithItemDrop_rcat on the entity; this path does not call
            // DestroyEntity_rcat.
            L_DropItem:
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14372u);
            c.A0 = 1562u;
            c.RA = 2149252464u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 =  c.S1;
            c.RA = 2149252472u;
            ReplaceBreakableWithItemDrop_rcat(c, m);
        }
        
        L_Exit:
        c.RA = memory.ReadU32(c.SP + 32u);
        c.S3 = memory.ReadU32(c.SP + 28u);
        c.S2 = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP =  c.SP + 40u;
    }
}
