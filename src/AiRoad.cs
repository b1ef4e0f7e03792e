/*
 * Finds and follows a route across a 40×40 tile grid with an A*-style search, where a tile counts
 * as walkable when its overlay value is at least 50. Each call to Update first loads the start,
 * pixel position and target on the first frame after a reset. It then runs up to 100 expansion
 * steps, using LaskeSave to record neighbours and Find to pick and close the next node. On
 * reaching the target, ShortestPath walks the parent links back into nextX/nextY, and Move steps
 * the pixel position through those tiles. If the search grows too large it retargets to a nearby
 * recorded tile and restarts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace deadbuild
{
    class AiRoad
    {
        /// <summary>
        /// Scratch values for the node being recorded: F = G + H.
        /// </summary>
        int F;
        int G;
        int H;
        int id;
        int moveId;
        /// <summary>
        /// Running minimum F for the scan over all recorded nodes in Find. Its final value is
        /// reused as the starting bound when a give-up scans for the smallest H.
        /// </summary>
        int min;
        int min2;
        int NodeG1;

        /// <summary>
        /// Parallel per-node arrays, indexed by insertion order through id. Entry i holds one
        /// recorded tile, its costs and the tile it was reached from.
        /// </summary>
        int[] NodeF = new int[5000];
        int[] NodeX = new int[5000];
        int[] NodeY = new int[5000];
        int[] NodeParentX = new int[5000];
        int[] NodeParentY = new int[5000];
        int[] NodeG = new int[5000];
        int[] NodeH = new int[5000];
        public int TargetY;
        public int TargetX;

        /// <summary>
        /// Tile currently being expanded, as grid coordinates rather than pixels.
        /// </summary>
        int LocX;
        int LocY;

        /// <summary>
        /// Unit position in pixels; one tile is 32 pixels.
        /// </summary>
        public float PlayerX2;
        public float PlayerY2;
        public float StartX;
        public float StartY;

        /// <summary>
        /// Path tiles from target (index 0) back toward start (index shMax), filled by
        /// ShortestPath.
        /// </summary>
        int[] nextX = new int[5000];
        int[] nextY = new int[5000];
        int sh;
        int shMax;
        int MovetoNode;

        public bool moveup;
        public bool moveleft;
        public bool moveright;
        public bool movedown = true;
        public bool idle = true;
        /// <summary>
        /// Set once the lowest-F node in Find is the tile just expanded. Because Find then sets
        /// LocX/LocY to that node and LaskeSave never changes moveId, the flag stays true until
        /// Reset. From then on every pick is made from open tiles only.
        /// </summary>
        public bool sama;
        public bool reset;
        /// <summary>
        /// Open-set membership, indexed [Y, X].
        /// </summary>
        bool[,] listassa = new bool[45, 45];
        /// <summary>
        /// Closed-set membership, indexed [Y, X]; a tile here is never recorded again.
        /// </summary>
        bool[,] closedlist = new bool[40, 40];

        public bool shReset;
        public bool goal;
        public bool initialize;
        public bool pathnotfound;

        /// <summary>
        /// PlayerX/PlayerY are the unit's tile, PlayerX3/PlayerY3 its pixel position, and
        /// TargetX2/TargetY2 the requested target tile. Move is only called when move is true, and
        /// Find uses move to decide whether to check for an empty open set.
        /// </summary>
        public void Update(int PlayerX, int PlayerY, int PlayerX3, int PlayerY3, int TargetX2, int TargetY2, float speed, bool move, Tilemap tilemap)
        {


            
            // The first frame after a reset loads the fresh start and target.
            if (!initialize && !pathnotfound)
            {
                LocX = PlayerX;
                LocY = PlayerY;
                StartX = PlayerX;
                StartY = PlayerY;

                PlayerX2 = PlayerX3;
                PlayerY2 = PlayerY3;
                TargetY = TargetY2;
                TargetX = TargetX2;

            }
            else if(!initialize && pathnotfound)
            {
                LocX = PlayerX;
                LocY = PlayerY;
                PlayerX2 = PlayerX3;
                PlayerY2 = PlayerY3;
                pathnotfound = false;
            }

            initialize = true;
            // The search is spread over frames, at up to 100 expansions each. Once goal is set,
            // the remaining iterations do nothing.
            for (int i = 0; i < 100; i++)
            {
                if (!goal)
                {


                    // Records the expanded tile itself if it is not yet open or closed, which
                    // seeds the start node at index 0. Its own position is its parent, and it
                    // matches none of the straight-step cases, so it gets G = 20.
                    if (tilemap.overlay[LocY, LocX] >= 50 && !listassa[LocY, LocX] && !closedlist[LocY, LocX])
                        LaskeSave(LocX, LocY, TargetY, TargetX, LocX, LocY);

                    if (LocY > 0 && tilemap.overlay[LocY - 1, LocX] >= 50 && !listassa[LocY - 1, LocX] && !closedlist[LocY-1, LocX])
                        LaskeSave(LocX, LocY - 1, TargetY, TargetX, LocX, LocY);

                    if (LocY < 39 && tilemap.overlay[LocY + 1, LocX] >= 50 && !listassa[LocY + 1, LocX] && !closedlist[LocY + 1, LocX])
                        LaskeSave(LocX, LocY + 1, TargetY, TargetX, LocX, LocY);


                   // A diagonal is recorded only when both orthogonal tiles beside it are
                   // walkable, so the route never cuts a wall corner.
                   if (LocX > 0 && LocY > 0 && tilemap.overlay[LocY - 1, LocX - 1] >= 50 && tilemap.overlay[LocY, LocX - 1] >= 50 && tilemap.overlay[LocY - 1, LocX] >= 50 && !listassa[LocY - 1, LocX - 1] && !closedlist[LocY - 1, LocX - 1])
                        LaskeSave(LocX - 1, LocY - 1, TargetY, TargetX, LocX, LocY);

                    if (LocY > 0 && LocX < 39 && tilemap.overlay[LocY - 1, LocX + 1] >= 50 && tilemap.overlay[LocY, LocX + 1] >= 50 && tilemap.overlay[LocY - 1, LocX] >= 50 && !listassa[LocY - 1, LocX + 1] && !closedlist[LocY - 1, LocX + 1])
                        LaskeSave(LocX + 1, LocY - 1, TargetY, TargetX, LocX, LocY);

                    if (LocX > 0 && LocY < 39 && tilemap.overlay[LocY + 1, LocX - 1] >= 50 && tilemap.overlay[LocY, LocX - 1] >= 50 && tilemap.overlay[LocY + 1, LocX] >= 50 && !listassa[LocY + 1, LocX - 1] && !closedlist[LocY + 1, LocX - 1])
                        LaskeSave(LocX - 1, LocY + 1, TargetY, TargetX, LocX, LocY);

                    if (LocY < 39 && LocX < 39 && tilemap.overlay[LocY + 1, LocX + 1] >= 50 && tilemap.overlay[LocY, LocX + 1] >= 50 && tilemap.overlay[LocY + 1, LocX] >= 50 && !listassa[LocY + 1, LocX + 1] && !closedlist[LocY + 1, LocX + 1])
                        LaskeSave(LocX + 1, LocY + 1, TargetY, TargetX, LocX, LocY);

                   //KYLKI
                    if (LocX > 0 && tilemap.overlay[LocY, LocX - 1 ] >= 50 && !listassa[LocY, LocX - 1 ] && !closedlist[LocY, LocX - 1])
                        LaskeSave(LocX - 1, LocY, TargetY, TargetX, LocX, LocY);

                    if (LocX < 39 && tilemap.overlay[LocY, LocX + 1 ] >= 50 && !listassa[LocY, LocX + 1 ] && !closedlist[LocY, LocX + 1])
                        LaskeSave(LocX + 1, LocY, TargetY, TargetX, LocX, LocY);


                    


                    // Find moves LocX/LocY to the chosen node, so the next iteration expands from
                    // there.
                    Find(tilemap, move);
                    if (LocX == TargetX && LocY == TargetY)
                    {
                        goal = true;
                        ShortestPath();
                        // Index shMax holds the start tile, so movement begins at the first tile
                        // after it and counts down to index 0, the target.
                        MovetoNode = shMax - 1;

                    }

                }
            }
            if (goal && move)
                Move(speed, tilemap);

            // A target that changes from outside forces a full restart on this frame. The give-up
            // path sets reset itself, after swapping TargetX/TargetY to its fallback tile.
            if (TargetX != TargetX2 || TargetY != TargetY2)
            {
                reset = true;
            }

            if (reset)
                Reset();

        }

        /// <summary>
        /// Clears the search state so the next Update starts again. It leaves pathnotfound,
        /// TargetX/TargetY, the pixel position and moveId untouched, which is what lets the give-up
        /// branch in Update keep its fallback target.
        /// </summary>
        private void Reset()
        {
            id = 0;
            for (int i = 0; i < 40; i++)
            {
                for (int j = 0; j < 40; j++)
                {
                    listassa[i, j] = false;
                    closedlist[i, j] = false;
                }
            }

            for (int i = 0; i < 5000; i++)
            {
                

                    NodeF[i] = 0;
                    NodeX[i] = 0;
                    NodeY[i] = 0;
                    NodeH[i] = 0;
                    NodeG[i] = 0;
                    NodeParentX[i] = 0;
                    NodeParentY[i] = 0;
                    nextY[i] = 0;
                    nextX[i] = 0;
                
            }
            MovetoNode = 0;
            initialize = false;
            sama = false;
            shReset = false;
            shMax = 0;
            sh = 0;
            reset = false;
            goal = false;
            
        }

        /// <summary>
        /// G is built on the G of the node last chosen by Find (moveId), not on a lookup of
        /// OldX/OldY. Example: from a node with G 30, a straight step gives 40 and a diagonal gives
        /// 50. For tile (3,4) with target (7,1), H = 4·10 + 3·10 = 70, so F = 110.
        /// </summary>
        public void LaskeSave(int X, int Y, int TargetY, int TargetX, int OldX, int OldY)
        {

            H = Math.Abs(X - TargetX) * 10 + Math.Abs(Y - TargetY) * 10;
            NodeG1 = NodeG[moveId];
            if (Y < OldY && X == OldX)
                G = 10 + NodeG1;
            else if (Y > OldY && X == OldX)
                G = 10 + NodeG1;
            else if (X < OldX && Y == OldY)
                G = 10 + NodeG1;
            else if (X > OldX && Y == OldY)
                G = 10 + NodeG1;
            else G = 20 + NodeG1;


            NodeG[id] = G;
            NodeH[id] = H;
            F = G + H;
            NodeF[id] = F;
            NodeX[id] = X;
            NodeY[id] = Y;
            NodeParentX[id] = OldX;
            NodeParentY[id] = OldY;
            id++;
            // Marks the tile open so the checks in Update skip it on later expansions.
            listassa[Y, X] = true;
        }




        /// <summary>
        /// Picks the next node to expand, moves it from the open set to the closed set, and makes
        /// it the current location.
        /// </summary>
        public void Find(Tilemap tilemap, bool move)
        {

            // F values of 5000 or more are never chosen.
            min = 5000;
            min2 = 5000;
            if (!sama)
            {

                // This scan covers every recorded node, closed ones included.
                for (int i = 0; i < id; i++)
                {
                    if (NodeF[i] < min)
                    {
                        min = NodeF[i];
                        moveId = i;

                    }
                }
            }
            if (LocX == NodeX[moveId] && LocY == NodeY[moveId])
                sama = true; else sama = false;
            // Restricts the pick to tiles still open.
            if (sama)
            {
                for (int i = 0; i < id; i++)
                {
                    if (NodeF[i] < min2 && listassa[NodeY[i], NodeX[i]])
                    {
                        min2 = NodeF[i];
                        moveId = i;
                    }
                }
            }
            listassa[NodeY[moveId], NodeX[moveId]] = false;
            closedlist[NodeY[moveId], NodeX[moveId]] = true;
            LocX = NodeX[moveId];
            LocY = NodeY[moveId];

            // Gives up after more than 800 recorded nodes. It scans for a node whose H falls below
            // the running min and retargets to it. If the resulting target is tile (0,0), it uses
            // the tile under the unit instead. Update then sees the changed target and resets.
            if (id > 800)
            {
                pathnotfound = true;
                for (int i = 0; i < id; i++)
                {
                    if (NodeH[i] < min)
                    {
                        min = NodeH[i];
                        TargetX = NodeX[i];
                        TargetY = NodeY[i];
                    }
                    
                }
                if (TargetX == 0 && TargetY == 0)
                {
                    TargetX = (int)PlayerX2 / 32;
                    TargetY = (int)PlayerY2 / 32;
                }
                // Once more than 800 nodes are recorded, the search stops and retargets to the
                // recorded tile with the smallest H. If none is found, it falls back to the tile
                // under the unit.
                id = 800;
                reset = true;
            }
           
            // While standing still with over 500 nodes recorded, the loop breaks at the first open
            // tile. It reaches the last index only when no tile is open, which means every
            // reachable tile is closed. It then gives up the same way as above.
            if (!move && id > 500)
            {
                for (int i = 0; i < id; i++)
                {
                    if (listassa[NodeY[i], NodeX[i]])
                        break;
                    if (i == id - 1)
                    {
                        pathnotfound = true;
                        reset = true;
                        for (int j = 0; j < id; j++)
                        {
                            if (NodeH[j] < min)
                            {
                                min = NodeH[j];
                                TargetX = NodeX[j];
                                TargetY = NodeY[j];
                            }
                        }
                        if (TargetX == 0 && TargetY == 0)
                        {
                            TargetX = (int)PlayerX2 / 32;
                            TargetY = (int)PlayerY2 / 32;
                        }
                    }
                }
            }
           
           if(id > 800)
            id = 0;



            

        }
        /// <summary>
        /// Moves the pixel position by speed toward the tile at nextX/nextY[MovetoNode], at most
        /// one step on each axis per call. The direction flags end up showing the last axis moved,
        /// with vertical checked after horizontal. Example: at x 64 heading for tile 3 (x 96) with
        /// speed 2, x rises by 2 each call for 16 calls.
        /// </summary>
        public void Move(float speed, Tilemap tilemap)
        {
                         if (MovetoNode < 5000 && MovetoNode >= 0)
                {

                    if (nextX[MovetoNode] * 32 < PlayerX2)
                    {
                        PlayerX2 -= speed;
                        moveleft = true;
                        moveright = false;
                        moveup = false;
                        movedown = false;
                        idle = false;
                    }
                    if (nextX[MovetoNode] * 32 > PlayerX2)
                    {
                        PlayerX2 += speed;
                        moveleft = false;
                        moveright = true;
                        moveup = false;
                        movedown = false;
                        idle = false;
                    }
                    if (nextY[MovetoNode] * 32 > PlayerY2)
                    {
                        PlayerY2 += speed;
                        moveleft = false;
                        moveright = false;
                        moveup = false;
                        movedown = true;
                        idle = false;

                    }
                    if (nextY[MovetoNode] * 32 < PlayerY2)
                    {
                        PlayerY2 -= speed;
                        moveleft = false;
                        moveright = false;
                        moveup = true;
                        movedown = false;
                        idle = false;
                    }



                    Vector2 v1 = new Vector2(nextX[MovetoNode] * 32, nextY[MovetoNode] * 32);
                    Vector2 v2 = new Vector2(PlayerX2, PlayerY2);

                    Vector2 vec = v1 - v2;

                    // Within one pixel the position snaps to the tile corner and advances to the
                    // next waypoint. At index 0, the target, it stays put.
                    if (MovetoNode > 0 && vec.Length() < 1)
                    {
                        PlayerX2 = nextX[MovetoNode] * 32;
                        PlayerY2 = nextY[MovetoNode] * 32;
                        MovetoNode--;

                    }
                    if (MovetoNode < 0)
                        MovetoNode = 0;

                }
            
        }


        /// <summary>
        /// Finds the first recorded node on the target and follows parent links back, storing each
        /// tile in nextX/nextY. Each link is resolved by a linear search for the first node at the
        /// parent's coordinates. The walk stops when it reaches the start tile, or when the lookup
        /// repeats the previous tile, which happens for the start node because it is its own
        /// parent. shMax is the index where it stopped, and at most 999 links are followed.
        /// </summary>
        private void ShortestPath()
        {

            

            for (int i = 0; i < id; i++)
            {
                if (NodeX[i] == TargetX && NodeY[i] == TargetY)
                {
                    sh = i;
                    break;
                }
            }
            nextX[0] = NodeX[sh];
            nextY[0] = NodeY[sh];

            for (int j = 1; j < 1000; j++)
            {
                for (int i = 0; i < id; i++)
                {
                    if (NodeX[i] == NodeParentX[sh] && NodeY[i] == NodeParentY[sh])
                    {
                        sh = i;
                        break;
                    }
                }


                nextX[j] = NodeX[sh];
                nextY[j] = NodeY[sh];
                

                if ((nextX[j] == StartX && nextY[j] == StartY) || (nextX[j] == nextX[j - 1] && nextY[j] == nextY[j - 1]))
                {
                    shMax = j;
                    break;
                }


            }
            
          
        }

        /// <summary>
        /// Debug overlay. Open nodes are drawn in yellow with their F, and closed nodes in light
        /// green, drawn second so they win when both apply.
        /// </summary>
        public void Draw(SpriteBatch spritebatch, SpriteFont arial)
        {

            spritebatch.DrawString(arial, "X:" + LocX + " Y:" + LocY + " TargetX:" + TargetX + "TargetY:" + TargetY + " id:" + id + " sama:" + sama + " min2:" + min2 + " shMax:" + shMax + " min:" + min, new Vector2(200, -50), Color.White);
            spritebatch.DrawString(arial, "PlaerX2:" + (int)PlayerX2 + " PlayerY2:" + (int)PlayerY2 + " MovetoNode:" + MovetoNode + "NodeX:" + nextX[MovetoNode] * 32 + "NodeY:" + nextY[MovetoNode] * 32 + "pathnotfound:" + pathnotfound, new Vector2(0, -25), Color.White);
            
            

            for (int i = 0; i < id; i++)
            {
                if (listassa[NodeY[i], NodeX[i]])
                    spritebatch.DrawString(arial, "X" + NodeF[i], new Vector2(NodeX[i] * 32, NodeY[i] * 32), Color.Yellow);

                if (closedlist[NodeY[i], NodeX[i]])
                    spritebatch.DrawString(arial, "X" + NodeF[i], new Vector2(NodeX[i] * 32, NodeY[i] * 32), Color.LightGreen);

            }
            
            // Marks nextX/nextY entries 0 to id−1 in red. Entries past shMax stay zero and land on
            // tile (0,0).
            for (int i = 0; i < id; i++)
            {

                spritebatch.DrawString(arial,"X" , new Vector2(nextX[i] * 32, nextY[i] * 32), Color.Red);

            }
            
        }

        
    }
}
